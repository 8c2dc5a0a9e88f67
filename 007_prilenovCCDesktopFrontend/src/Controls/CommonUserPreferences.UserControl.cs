/*
 * Provides a preferences tab page with a color style choice, three checkboxes for saving grid,
 * tree and last-selected-node state, an import/export delimiter and a passthrough login flag. The
 * constructor builds the delimiter list, fills in localized texts and the color style items, and
 * then calls LoadPreferences. LoadPreferences reads profile values into the m_ fields and the
 * controls. HasChanged and SavePreferences compare the controls against those m_ snapshots, and
 * SavePreferences writes only the differing values to ProfileData. A color style pick takes effect
 * through StyleManager as soon as it is selected.
 */
using System;
using System.Windows.Forms;
using prileno.vCCAPI.Preferences;

using prileno.CommonLib.Helper;
using prileno.vCCCommonLib.Configuration;
using DevComponents.DotNetBar;

namespace prileno.vCCDesktopFrontend.Controls
{
	public class CommonUserPreferences : UserControl, IPreferencesTabPage, IPreferencesTabPageHelpTopic
	{
        private Label label2;
        private Panel panel17;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The m_ fields hold the values as last loaded by LoadPreferences; HasChanged and
        /// SavePreferences treat any control whose state differs from its field as changed.
        /// </summary>
        private string m_Delimiter;
        private bool m_SaveGrid = false;
        private bool m_SaveTree = false;
        private bool m_SaveLastSelected = false;
        private bool m_LoginIntegrated = false;
        private CheckBox checkBoxSaveGrid;
        private ComboBox comboBoxDelimiter;
        private Label labelDelimiter;
        private CheckBox checkBoxSaveLastSelectedNode;
        private CheckBox checkBoxSaveTree;
        private CheckBox checkBoxPassthrough;
        private LabelX labelXLoginSettings;
        private LabelX labelXApplicationSettings;
        private LabelX labelX1;
        private ComboBox comboBoxColorStyle;
        private Label labelColorStyle;
        private TableLayoutPanel tableLayoutPanel1;
        private string m_ColorStyle = String.Empty;
        /// <summary>
        /// Data source of comboBoxDelimiter: the combobox shows each entry's Extension and returns
        /// its Text as SelectedValue, and that Text is what gets stored and compared as the
        /// delimiter.
        /// </summary>
        private System.Collections.ArrayList mapDelimiter;

        public CommonUserPreferences()
        {
            this.InitializeComponent();

            // Build the delimiter combobox
            this.mapDelimiter = new System.Collections.ArrayList();
            this.mapDelimiter.Add(new ListOfValues(0, " ", GetResources.Res("CommonPreferences.ImportExportDelimiter.Space")));
            this.mapDelimiter.Add(new ListOfValues(1, "\t", GetResources.Res("CommonPreferences.ImportExportDelimiter.Tab")));
            this.mapDelimiter.Add(new ListOfValues(2, ":", GetResources.Res("CommonPreferences.ImportExportDelimiter.Colon")));
            this.mapDelimiter.Add(new ListOfValues(3, ";", GetResources.Res("CommonPreferences.ImportExportDelimiter.Semicolon")));
            this.mapDelimiter.Add(new ListOfValues(4, ",", GetResources.Res("CommonPreferences.ImportExportDelimiter.Comma")));
            this.mapDelimiter.Add(new ListOfValues(5, "|", GetResources.Res("CommonPreferences.ImportExportDelimiter.Pipe")));
            // Binding has to happen before LoadPreferences, whose index search walks
            // comboBoxDelimiter.Items.
            this.comboBoxDelimiter.DataSource = this.mapDelimiter;

            // ReadResources must also run before LoadPreferences, because it adds the color style
            // items that LoadPreferences selects from.
            this.ReadResources();
            this.LoadPreferences();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a 3-column table (10 px indent, a stretching label column, a 180 px
        /// combobox column) with 9 fixed rows. The rows sum to 35+27+35+27+27+27+27+35+27 = 267 px,
        /// exactly the table's height, and the three 35 px rows hold the section headers. Texts set
        /// here are replaced by ReadResources.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxSaveGrid = new System.Windows.Forms.CheckBox();
            this.panel17 = new System.Windows.Forms.Panel();
            this.comboBoxDelimiter = new System.Windows.Forms.ComboBox();
            this.labelDelimiter = new System.Windows.Forms.Label();
            this.checkBoxSaveLastSelectedNode = new System.Windows.Forms.CheckBox();
            this.checkBoxSaveTree = new System.Windows.Forms.CheckBox();
            this.checkBoxPassthrough = new System.Windows.Forms.CheckBox();
            this.labelXLoginSettings = new DevComponents.DotNetBar.LabelX();
            this.labelXApplicationSettings = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.comboBoxColorStyle = new System.Windows.Forms.ComboBox();
            this.labelColorStyle = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(152, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "Delimiter for Export / Import";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxSaveGrid
            // 
            this.checkBoxSaveGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxSaveGrid.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxSaveGrid.Location = new System.Drawing.Point(13, 154);
            this.checkBoxSaveGrid.Name = "checkBoxSaveGrid";
            this.checkBoxSaveGrid.Size = new System.Drawing.Size(364, 21);
            this.checkBoxSaveGrid.TabIndex = 6;
            this.checkBoxSaveGrid.Text = "Tabellen-Attribute speichern";
            // 
            // panel17
            // 
            this.panel17.Location = new System.Drawing.Point(0, 0);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(200, 100);
            this.panel17.TabIndex = 0;
            // 
            // comboBoxDelimiter
            // 
            this.comboBoxDelimiter.DisplayMember = "Extension";
            this.comboBoxDelimiter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDelimiter.Location = new System.Drawing.Point(383, 181);
            this.comboBoxDelimiter.Name = "comboBoxDelimiter";
            this.comboBoxDelimiter.Size = new System.Drawing.Size(101, 21);
            this.comboBoxDelimiter.TabIndex = 8;
            this.comboBoxDelimiter.ValueMember = "Text";
            // 
            // labelDelimiter
            // 
            this.labelDelimiter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDelimiter.Location = new System.Drawing.Point(13, 178);
            this.labelDelimiter.Name = "labelDelimiter";
            this.labelDelimiter.Size = new System.Drawing.Size(364, 27);
            this.labelDelimiter.TabIndex = 7;
            this.labelDelimiter.Text = "Trennzeichen für Import/Export";
            this.labelDelimiter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxSaveLastSelectedNode
            // 
            this.checkBoxSaveLastSelectedNode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxSaveLastSelectedNode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxSaveLastSelectedNode.Location = new System.Drawing.Point(13, 127);
            this.checkBoxSaveLastSelectedNode.Name = "checkBoxSaveLastSelectedNode";
            this.checkBoxSaveLastSelectedNode.Size = new System.Drawing.Size(364, 21);
            this.checkBoxSaveLastSelectedNode.TabIndex = 5;
            this.checkBoxSaveLastSelectedNode.Text = "Zuletzt selektiertes Node speichern";
            // 
            // checkBoxSaveTree
            // 
            this.checkBoxSaveTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxSaveTree.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxSaveTree.Location = new System.Drawing.Point(13, 100);
            this.checkBoxSaveTree.Name = "checkBoxSaveTree";
            this.checkBoxSaveTree.Size = new System.Drawing.Size(364, 21);
            this.checkBoxSaveTree.TabIndex = 4;
            this.checkBoxSaveTree.Text = "Baum-Ansicht speichern";
            // 
            // checkBoxPassthrough
            // 
            this.checkBoxPassthrough.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxPassthrough.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxPassthrough.Location = new System.Drawing.Point(13, 243);
            this.checkBoxPassthrough.Name = "checkBoxPassthrough";
            this.checkBoxPassthrough.Size = new System.Drawing.Size(364, 21);
            this.checkBoxPassthrough.TabIndex = 10;
            this.checkBoxPassthrough.Text = "Passthrough authentication";
            // 
            // labelXLoginSettings
            // 
            this.labelXLoginSettings.BackgroundStyle.Class = "";
            this.labelXLoginSettings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.labelXLoginSettings, 3);
            this.labelXLoginSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelXLoginSettings.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXLoginSettings.Location = new System.Drawing.Point(3, 208);
            this.labelXLoginSettings.Name = "labelXLoginSettings";
            this.labelXLoginSettings.Size = new System.Drawing.Size(554, 29);
            this.labelXLoginSettings.TabIndex = 9;
            this.labelXLoginSettings.Text = "Login settings";
            // 
            // labelXApplicationSettings
            // 
            this.labelXApplicationSettings.BackgroundStyle.Class = "";
            this.labelXApplicationSettings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.labelXApplicationSettings, 3);
            this.labelXApplicationSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelXApplicationSettings.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXApplicationSettings.Location = new System.Drawing.Point(3, 65);
            this.labelXApplicationSettings.Name = "labelXApplicationSettings";
            this.labelXApplicationSettings.Size = new System.Drawing.Size(554, 29);
            this.labelXApplicationSettings.TabIndex = 3;
            this.labelXApplicationSettings.Text = "Customize application settings";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.labelX1, 3);
            this.labelX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelX1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX1.Location = new System.Drawing.Point(3, 3);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(554, 29);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Customize application settings";
            // 
            // comboBoxColorStyle
            // 
            this.comboBoxColorStyle.DisplayMember = "Text";
            this.comboBoxColorStyle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxColorStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxColorStyle.DropDownWidth = 121;
            this.comboBoxColorStyle.FormattingEnabled = true;
            this.comboBoxColorStyle.Location = new System.Drawing.Point(383, 38);
            this.comboBoxColorStyle.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.comboBoxColorStyle.Name = "comboBoxColorStyle";
            this.comboBoxColorStyle.Size = new System.Drawing.Size(174, 21);
            this.comboBoxColorStyle.TabIndex = 2;
            this.comboBoxColorStyle.ValueMember = "Id";
            this.comboBoxColorStyle.SelectedIndexChanged += new System.EventHandler(this.comboBoxColorStyle_SelectedIndexChanged);
            // 
            // labelColorStyle
            // 
            this.labelColorStyle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelColorStyle.Location = new System.Drawing.Point(13, 35);
            this.labelColorStyle.Name = "labelColorStyle";
            this.labelColorStyle.Size = new System.Drawing.Size(364, 27);
            this.labelColorStyle.TabIndex = 1;
            this.labelColorStyle.Text = "Color style";
            this.labelColorStyle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tableLayoutPanel1.Controls.Add(this.labelX1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxPassthrough, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxDelimiter, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxColorStyle, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelDelimiter, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.labelColorStyle, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxSaveLastSelectedNode, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelXApplicationSettings, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxSaveGrid, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxSaveTree, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelXLoginSettings, 0, 7);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 9;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(560, 267);
            this.tableLayoutPanel1.TabIndex = 11;
            // 
            // CommonUserPreferences
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CommonUserPreferences";
            this.Size = new System.Drawing.Size(560, 488);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region IPreferencesTabPage Members

        /// <summary>
        /// Tab caption, looked up from resources on every read.
        /// </summary>
        public string Title
        {
            get
            {
                return GetResources.Res("CommonUserPreferences.TabPage.Title");
            }
        }

        public int HelpTopicId
        {
            get
            {
                return 1011;
            }
        }

        #endregion

        private void ReadResources()
        {
            this.labelDelimiter.Text = GetResources.Res("CommonPreferences.Label.Delimiter.Text");

            this.labelXApplicationSettings.Text = GetResources.Res("CommonPreferences.GroupBox.UserSettings.Text");
            this.labelXLoginSettings.Text = GetResources.Res("CommonPreferences.GroupBox.GlobalLogin.Text");

            this.checkBoxSaveGrid.Text = GetResources.Res("CommonPreferences.CheckBox.SaveGridSettings.Text");
            this.checkBoxSaveTree.Text = GetResources.Res("CommonPreferences.CheckBox.SaveTreeSettings.Text");
            this.checkBoxSaveLastSelectedNode.Text = GetResources.Res("CommonPreferences.CheckBox.SaveTreeLastSelected.Text");
            this.checkBoxPassthrough.Text = GetResources.Res("CommonPreferences.CheckBox.LoginIntegrated.Text");

            this.labelColorStyle.Text = GetResources.Res("CommonPreferences.ColorStyle.Text");
            this.labelX1.Text = GetResources.Res("CommonPreferences.GroupBox.LayoutSettings.Text");

            // Clearing first keeps the list from doubling if this runs again. Each Extension must
            // equal an eStyle member name, since the selection handler parses it with Enum.Parse
            // and LoadPreferences matches it against StyleManager.Style.ToString().
            comboBoxColorStyle.Items.Clear();
            comboBoxColorStyle.Items.Add(new ListOfValues(0, "Office 2010 Blue", "Office2010Blue"));
            comboBoxColorStyle.Items.Add(new ListOfValues(1, "Office 2010 Silver", "Office2010Silver"));
            comboBoxColorStyle.Items.Add(new ListOfValues(2, "Office 2010 Black", "Office2010Black"));
            comboBoxColorStyle.Items.Add(new ListOfValues(3, "Windows 7", "Windows7Blue"));
            comboBoxColorStyle.Items.Add(new ListOfValues(4, "Office 2007 Blue", "Office2007Blue"));
            comboBoxColorStyle.Items.Add(new ListOfValues(5, "Office 2007 Silver", "Office2007Silver"));
            comboBoxColorStyle.Items.Add(new ListOfValues(6, "Office 2007 Black", "Office2007Black"));
            comboBoxColorStyle.Items.Add(new ListOfValues(7, "Vista Glass", "Office2007VistaGlass"));
        }

        /// <summary>
        /// Returns true at the first control that differs from its loaded snapshot. The delimiter
        /// is compared by SelectedValue (the entry's Text), and the color style by the selected
        /// item's Extension.
        /// </summary>
        public bool HasChanged()
        {
            if (m_SaveGrid != this.checkBoxSaveGrid.Checked) return true;
            if (m_SaveTree != this.checkBoxSaveTree.Checked) return true;
            if (m_SaveLastSelected != this.checkBoxSaveLastSelectedNode.Checked) return true;
            if (m_LoginIntegrated != this.checkBoxPassthrough.Checked) return true;
            if (m_Delimiter != this.comboBoxDelimiter.SelectedValue.ToString()) return true;
            if (((ListOfValues)comboBoxColorStyle.SelectedItem).Extension != m_ColorStyle) return true;

            return false;
        }

        /// <summary>
        /// Writes only the keys whose control differs from its snapshot, so unchanged settings are
        /// not rewritten; every path shown returns true.
        /// </summary>
        public bool SavePreferences()
        {
            if (m_LoginIntegrated != this.checkBoxPassthrough.Checked)
                ProfileData.SetValue(ProfileKeys.LoginDialogIntegratedSecurity, this.checkBoxPassthrough.Checked);

            if (m_SaveGrid != this.checkBoxSaveGrid.Checked)
                ProfileData.SetValue(ProfileKeys.SaveGrid, this.checkBoxSaveGrid.Checked);
            if (m_SaveTree != this.checkBoxSaveTree.Checked)
                ProfileData.SetValue(ProfileKeys.SaveTree, this.checkBoxSaveTree.Checked);
            if (m_SaveLastSelected != this.checkBoxSaveLastSelectedNode.Checked)
                ProfileData.SetValue(ProfileKeys.SaveLastSelected, this.checkBoxSaveLastSelectedNode.Checked);


            if (m_Delimiter != this.comboBoxDelimiter.SelectedValue.ToString())
                ProfileData.SetValue(ProfileKeys.ImportExportDelimiter, this.comboBoxDelimiter.SelectedValue.ToString());

            if (m_ColorStyle != ((ListOfValues)comboBoxColorStyle.SelectedItem).Extension)
                ProfileData.SetValue(ProfileKeys.ColorStyle, ((ListOfValues)comboBoxColorStyle.SelectedItem).Extension);
            
            return true;
        }

        /// <summary>
        /// Fills the snapshot fields and the controls from ProfileData, with the save checkboxes
        /// defaulting to false when no value is stored; it always returns true.
        /// </summary>
        public bool LoadPreferences()
        {
            m_SaveGrid = ProfileData.GetValueAsBoolean(ProfileKeys.SaveGrid, false);
            this.checkBoxSaveGrid.Checked = m_SaveGrid;

            m_SaveTree = ProfileData.GetValueAsBoolean(ProfileKeys.SaveTree, false);
            this.checkBoxSaveTree.Checked = m_SaveTree;

            m_SaveLastSelected = ProfileData.GetValueAsBoolean(ProfileKeys.SaveLastSelected, false);
            this.checkBoxSaveLastSelectedNode.Checked = m_SaveLastSelected;

            m_LoginIntegrated = ProfileData.GetValueAsBoolean(ProfileKeys.LoginDialogIntegratedSecurity);
            this.checkBoxPassthrough.Checked = m_LoginIntegrated;

            // With no stored delimiter, the default ";" matches the fourth entry, so index 3 is
            // selected. The loop has no break, so if several entries share a Text the last match
            // wins, and an unmatched value leaves the selection unchanged.
            m_Delimiter = ProfileData.GetValueAsString(ProfileKeys.ImportExportDelimiter, ";");
            for (Int32 i = 0; i < this.comboBoxDelimiter.Items.Count; ++i)
            {
                if (((ListOfValues)this.comboBoxDelimiter.Items[i]).Text == m_Delimiter)
                {
                    this.comboBoxDelimiter.SelectedIndex = i;
                }
            }


            // The color style snapshot comes from the live StyleManager.Style rather than from
            // ProfileData, so it reflects whichever style is currently applied. Setting
            // SelectedItem raises SelectedIndexChanged, which reapplies that same style.
            m_ColorStyle = StyleManager.Style.ToString();
            foreach (ListOfValues lov in comboBoxColorStyle.Items)
            {
                if (lov.Extension == m_ColorStyle)
                {
                    comboBoxColorStyle.SelectedItem = lov;
                    break;
                }
            }

            return true;
        }

        private void textBoxDeleteLogDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((!Char.IsNumber(e.KeyChar))
                                && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Applies the chosen style immediately, before and independent of SavePreferences, so the
        /// look changes even if the page is never saved. The Id check passes for every item added
        /// in ReadResources, whose Ids run from 0 to 7.
        /// </summary>
        private void comboBoxColorStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListOfValues lov = (ListOfValues)(comboBoxColorStyle.SelectedItem);

            if (lov.Id > -1)
            {
                eStyle style = (eStyle)Enum.Parse(typeof(eStyle), lov.Extension);
                StyleManager.ChangeStyle(style, System.Drawing.Color.Empty);
            }
        }
	}
}

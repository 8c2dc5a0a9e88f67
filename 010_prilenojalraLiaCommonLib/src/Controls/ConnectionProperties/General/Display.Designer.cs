using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.ComponentModel;
using System.Windows.Forms;
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Controls.ConnectionProperties.General
{
    public class Display : UserControl
    {
        private ConnectionGeneralParams m_Params;
        private bool m_Modify;
        private prileno.vCCCommonLib.Helper.TreeNodeHelper m_TreeNodeHelper = null;
        private bool m_ColorSetByCode = false;

        private IContainer components = null;
        private CheckBox chkAutoSize;
        private ComboBox cbTabColorStyle;
        private TableLayoutPanel tableLayoutPanel1;
        private ComboBox cbResolution;
        private ComboBox cbMonitor;
        private RadioButton rbWinLocationTab;
        private RadioButton rbWinLocationSeparate;
        private LabelX lblWindowLocation;
        private LabelX lblTabColor;
        private LabelX lblWindowSize;
        private ColorPickerButton cbTabColor;
        private ButtonX btnCustomResolutions;

        public Display(
            prileno.vCCCommonLib.Helper.TreeNodeHelper treeNodeHelper)
        {
            m_TreeNodeHelper = treeNodeHelper;
            InitializeComponent();
            LoadResources();
            this.rbWinLocationSeparate.Focus();
            this.m_Params = new ConnectionGeneralParams();
            this.FillMonitorCombo();
            RegisterFocusLostHandlers(this.Controls);
        }

        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                RegisterFocusLostHandlers(control.Controls);
                control.LostFocus += ValueChanged;
            }
        }

        private void ValueChanged(object sender, System.EventArgs e)
        {
            ConnectionGeneralParams pms = this.Params;
        }

        private void LoadResources()
        {
            this.lblWindowLocation.Text = prileno.jalraLiaCommonLib.Properties.Resources.ConnectionGeneralProperties_LabelWindowLocation_Text;
            this.lblWindowSize.Text = prileno.jalraLiaCommonLib.Properties.Resources.ConnectionGeneralProperties_LabelWindowSize_Text;
            this.lblTabColor.Text = prileno.jalraLiaCommonLib.Properties.Resources.ConnectionGeneralProperties_LabelTabColor_Text;

            this.rbWinLocationSeparate.Text = prileno.jalraLiaCommonLib.Properties.Resources.ConnectionGeneralProperties_RadioButtonSeparateWindow_Text;
            this.rbWinLocationTab.Text = prileno.jalraLiaCommonLib.Properties.Resources.ConnectionGeneralProperties_RadioButtonTabView_Text;
            this.chkAutoSize.Text = prileno.jalraLiaCommonLib.Properties.Resources.ConnectionGeneralProperties_CheckBoxAutoSize_Text;

            this.cbTabColorStyle.Items.Clear();
            this.cbTabColorStyle.Items.Add(prileno.jalraLiaCommonLib.Properties.Resources.TabColorStyle_Inherit);
            this.cbTabColorStyle.Items.Add(prileno.jalraLiaCommonLib.Properties.Resources.TabColorStyle_Custom);
            this.cbTabColorStyle.Items.Add(prileno.jalraLiaCommonLib.Properties.Resources.TabColorStyle_Random);
        }

        private void FillMonitorCombo()
        {
            this.cbMonitor.Items.Clear();
            this.cbMonitor.ValueMember = "Id";
            this.cbMonitor.DisplayMember = "Text";
            this.cbMonitor.Items.Add(new prileno.CommonLib.Helper.ListOfValues(-1, prileno.jalraLiaCommonLib.Properties.Resources.ConnectionGeneralProperties_PrimaryMonitor_Text));
            for (int i = 1; i < 10; ++i)
            {
                this.cbMonitor.Items.Add(new prileno.CommonLib.Helper.ListOfValues(i - 1, "Monitor " + i.ToString()));
            }
        }

        public bool Modify
        {
            set { this.m_Modify = value; }
        }

        public ConnectionGeneralParams Params
        {
            get
            {
                this.m_Params.Private = false;
                if (this.rbWinLocationSeparate.Checked)
                {
                    if (this.chkAutoSize.Checked)
                    {
                        this.m_Params.ConnectionPlace = ConnectionPlace.FullScreen;
                    }
                    else
                    {
                        this.m_Params.ConnectionPlace = ConnectionPlace.SeparateWindow;
                    }
                }
                else if (this.rbWinLocationTab.Checked)
                {
                    this.m_Params.ConnectionPlace = ConnectionPlace.TabView;
                }
                this.m_Params.AutoSize = this.chkAutoSize.Checked;
                this.m_Params.ResolutionX = ((SizeComboItem)this.cbResolution.SelectedItem).ResX;
                this.m_Params.ResolutionY = ((SizeComboItem)this.cbResolution.SelectedItem).ResY;
                this.m_Params.Monitor = ((prileno.CommonLib.Helper.ListOfValues)this.cbMonitor.SelectedItem).Id;
                this.m_Params.TabColorStyle = (TabColorStyle)cbTabColorStyle.SelectedIndex;
                this.m_Params.TabColor = System.Drawing.ColorTranslator.ToHtml(this.cbTabColor.SelectedColor);

                return this.m_Params;
            }
            set
            {
                this.m_Params = value;
                this.chkAutoSize.Checked = value.AutoSize;
                if (value.ConnectionPlace == ConnectionPlace.VisionClientDefault)
                {
                    this.rbWinLocationSeparate.Checked = true;
                }
                else if (value.ConnectionPlace == ConnectionPlace.SeparateWindow || value.ConnectionPlace == ConnectionPlace.FullScreen)
                {
                    this.rbWinLocationSeparate.Checked = true;
                }
                else if (value.ConnectionPlace == ConnectionPlace.TabView)
                {
                    this.rbWinLocationTab.Checked = true;
                }

                SetSizeCombos();

                m_ColorSetByCode = true;
                if (m_Params.TabColorStyle == TabColorStyle.Inherit)
                {
                    if (m_Params.InheritedTabColor != "Random")
                        this.cbTabColor.SelectedColor = System.Drawing.ColorTranslator.FromHtml(m_Params.InheritedTabColor);
                    else
                        this.cbTabColor.SelectedColor = System.Drawing.ColorTranslator.FromHtml(string.Empty);
                }
                else
                {
                    this.cbTabColor.SelectedColor = System.Drawing.ColorTranslator.FromHtml(m_Params.TabColor);
                }

                this.cbTabColorStyle.SelectedIndex = (int)m_Params.TabColorStyle;
                m_ColorSetByCode = false;

                for (int i = 0; i < this.cbMonitor.Items.Count; ++i)
                {
                    if (((prileno.CommonLib.Helper.ListOfValues)this.cbMonitor.Items[i]).Id == value.Monitor)
                    {
                        this.cbMonitor.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        private bool SelectSizeItem(System.Collections.Generic.List<SizeComboItem> sizes)
        {
            cbResolution.Items.Clear();
            foreach (SizeComboItem size in sizes)
            {
                cbResolution.Items.Add(size);
            }
            foreach (SizeComboItem size in this.cbResolution.Items)
            {
                if (size.ResX == this.m_Params.ResolutionX && size.ResY == this.m_Params.ResolutionY)
                {
                    this.cbResolution.SelectedItem = size;
                    return true;
                }
            }

            return false;
        }

        private void SetSizeCombos()
        {
            System.Collections.Generic.List<SizeComboItem> sizes = (System.Collections.Generic.List<SizeComboItem>)vCCCommonLib.Factory.Preferences.GetPreferences.GetValueAsObject(vCCCommonLib.Factory.Preferences.PreferencesTypes.jalraLia_WindowSizes, typeof(System.Collections.Generic.List<SizeComboItem>), false);
            if (sizes == null)
            {
                sizes = SizeComboItem.DefaultSizes();
            }

            sizes.Sort();
            var found = SelectSizeItem(sizes);
            if (!found)
            {
                sizes.Add(new SizeComboItem(m_Params.ResolutionX, m_Params.ResolutionY));
                sizes.Sort();
                SelectSizeItem(sizes);
            }
        }

        private void m_cbAutoSize_CheckedChanged(object sender, System.EventArgs e)
        {
            this.cbResolution.Enabled = !this.chkAutoSize.Checked;
        }

        private void btnCustomResolutions_Click(object sender, System.EventArgs e)
        {
            prileno.jalraLiaCommonLib.Dialogs.CustomizeSizes cSize = new prileno.jalraLiaCommonLib.Dialogs.CustomizeSizes();
            cSize.ShowDialog();
            if (cSize.Saved)
            {
                SetSizeCombos();
            }
        }

        private void rbWinLocationSeparate_CheckedChanged(object sender, System.EventArgs e)
        {
            this.chkAutoSize.Text = prileno.jalraLiaCommonLib.Properties.Resources.ConnectionGeneralProperties_RadioButtonFullScreen_Text;
        }

        private void rbWinLocationTab_CheckedChanged(object sender, System.EventArgs e)
        {
            this.chkAutoSize.Text = prileno.jalraLiaCommonLib.Properties.Resources.ConnectionGeneralProperties_CheckBoxAutoSize_Text;
        }

        private void cbTabColorStyle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.cbTabColorStyle.SelectedIndex == 0)
            {
                m_ColorSetByCode = true;
                if (m_Params.InheritedTabColor != "Random")
                    this.cbTabColor.SelectedColor = System.Drawing.ColorTranslator.FromHtml(m_Params.InheritedTabColor);
                else
                    this.cbTabColor.SelectedColor = System.Drawing.ColorTranslator.FromHtml(string.Empty);
                m_ColorSetByCode = false;
            }
            else if (this.cbTabColorStyle.SelectedIndex == 1)
            {
                // do nothing
            }
            else if (this.cbTabColorStyle.SelectedIndex == 2)
            {
                m_ColorSetByCode = true;
                this.cbTabColor.SelectedColor = System.Drawing.ColorTranslator.FromHtml(string.Empty);
                m_ColorSetByCode = false;
            }
        }

        private void cbTabColor_SelectedColorChanged(object sender, System.EventArgs e)
        {
            if (m_ColorSetByCode)
                return;

            if (this.cbTabColorStyle.SelectedIndex != 1)
            {
                this.cbTabColorStyle.SelectedIndex = 1;
            }
        }

        private void chkAutoSize_CheckedChanged(object sender, System.EventArgs e)
        {
            this.cbResolution.Enabled = !this.chkAutoSize.Checked;
            this.btnCustomResolutions.Enabled = !this.chkAutoSize.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Display));
            this.chkAutoSize = new CheckBox();
            this.cbTabColorStyle = new ComboBox();
            this.rbWinLocationSeparate = new RadioButton();
            this.lblWindowLocation = new LabelX();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.cbResolution = new ComboBox();
            this.cbMonitor = new ComboBox();
            this.rbWinLocationTab = new RadioButton();
            this.lblTabColor = new LabelX();
            this.lblWindowSize = new LabelX();
            this.cbTabColor = new ColorPickerButton();
            this.btnCustomResolutions = new ButtonX();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkAutoSize
            // 
            this.chkAutoSize.AutoSize = true;
            this.chkAutoSize.Dock = DockStyle.Fill;
            this.chkAutoSize.Location = new System.Drawing.Point(18, 127);
            this.chkAutoSize.Name = "chkAutoSize";
            this.chkAutoSize.Size = new System.Drawing.Size(124, 21);
            this.chkAutoSize.TabIndex = 5;
            this.chkAutoSize.Text = "Auto size";
            this.chkAutoSize.UseVisualStyleBackColor = true;
            this.chkAutoSize.CheckedChanged += new System.EventHandler(this.chkAutoSize_CheckedChanged);
            // 
            // cbTabColorStyle
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cbTabColorStyle, 2);
            this.cbTabColorStyle.Dock = DockStyle.Fill;
            this.cbTabColorStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbTabColorStyle.FormattingEnabled = true;
            this.cbTabColorStyle.Location = new System.Drawing.Point(18, 189);
            this.cbTabColorStyle.Name = "cbTabColorStyle";
            this.cbTabColorStyle.Size = new System.Drawing.Size(360, 21);
            this.cbTabColorStyle.TabIndex = 9;
            this.cbTabColorStyle.SelectedIndexChanged += new System.EventHandler(this.cbTabColorStyle_SelectedIndexChanged);
            // 
            // rbWinLocationSeparate
            // 
            this.rbWinLocationSeparate.AutoSize = true;
            this.rbWinLocationSeparate.Dock = DockStyle.Fill;
            this.rbWinLocationSeparate.Location = new System.Drawing.Point(18, 38);
            this.rbWinLocationSeparate.Name = "rbWinLocationSeparate";
            this.rbWinLocationSeparate.Size = new System.Drawing.Size(124, 21);
            this.rbWinLocationSeparate.TabIndex = 1;
            this.rbWinLocationSeparate.TabStop = true;
            this.rbWinLocationSeparate.Text = "Separate Window";
            this.rbWinLocationSeparate.UseVisualStyleBackColor = true;
            this.rbWinLocationSeparate.CheckedChanged += new System.EventHandler(this.rbWinLocationSeparate_CheckedChanged);
            // 
            // lblWindowLocation
            // 
            this.lblWindowLocation.BackgroundStyle.Class = "";
            this.lblWindowLocation.BackgroundStyle.CornerType = eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblWindowLocation, 4);
            this.lblWindowLocation.Dock = DockStyle.Fill;
            this.lblWindowLocation.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWindowLocation.Location = new System.Drawing.Point(3, 3);
            this.lblWindowLocation.Name = "lblWindowLocation";
            this.lblWindowLocation.Size = new System.Drawing.Size(425, 29);
            this.lblWindowLocation.TabIndex = 0;
            this.lblWindowLocation.Text = "Window location";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.chkAutoSize, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.cbTabColorStyle, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.cbResolution, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.cbMonitor, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.rbWinLocationTab, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.rbWinLocationSeparate, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblWindowLocation, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblTabColor, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblWindowSize, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbTabColor, 3, 6);
            this.tableLayoutPanel1.Controls.Add(this.btnCustomResolutions, 3, 4);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(431, 214);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // cbResolution
            // 
            this.cbResolution.DisplayMember = "DisplayText";
            this.cbResolution.Dock = DockStyle.Fill;
            this.cbResolution.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbResolution.FormattingEnabled = true;
            this.cbResolution.Location = new System.Drawing.Point(148, 127);
            this.cbResolution.Name = "cbResolution";
            this.cbResolution.Size = new System.Drawing.Size(230, 21);
            this.cbResolution.TabIndex = 6;
            // 
            // cbMonitor
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cbMonitor, 2);
            this.cbMonitor.Dock = DockStyle.Fill;
            this.cbMonitor.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbMonitor.FormattingEnabled = true;
            this.cbMonitor.Location = new System.Drawing.Point(148, 38);
            this.cbMonitor.Name = "cbMonitor";
            this.cbMonitor.Size = new System.Drawing.Size(280, 21);
            this.cbMonitor.TabIndex = 2;
            // 
            // rbWinLocationTab
            // 
            this.rbWinLocationTab.AutoSize = true;
            this.rbWinLocationTab.Dock = DockStyle.Fill;
            this.rbWinLocationTab.Location = new System.Drawing.Point(18, 65);
            this.rbWinLocationTab.Name = "rbWinLocationTab";
            this.rbWinLocationTab.Size = new System.Drawing.Size(124, 21);
            this.rbWinLocationTab.TabIndex = 3;
            this.rbWinLocationTab.TabStop = true;
            this.rbWinLocationTab.Text = "Tab View";
            this.rbWinLocationTab.UseVisualStyleBackColor = true;
            this.rbWinLocationTab.CheckedChanged += new System.EventHandler(this.rbWinLocationTab_CheckedChanged);
            // 
            // lblTabColor
            // 
            this.lblTabColor.BackgroundStyle.Class = "";
            this.lblTabColor.BackgroundStyle.CornerType = eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblTabColor, 4);
            this.lblTabColor.Dock = DockStyle.Fill;
            this.lblTabColor.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTabColor.Location = new System.Drawing.Point(3, 154);
            this.lblTabColor.Name = "lblTabColor";
            this.lblTabColor.Size = new System.Drawing.Size(425, 29);
            this.lblTabColor.TabIndex = 8;
            this.lblTabColor.Text = "Tab color";
            // 
            // lblWindowSize
            // 
            this.lblWindowSize.BackgroundStyle.Class = "";
            this.lblWindowSize.BackgroundStyle.CornerType = eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.lblWindowSize, 4);
            this.lblWindowSize.Dock = DockStyle.Fill;
            this.lblWindowSize.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWindowSize.Location = new System.Drawing.Point(3, 92);
            this.lblWindowSize.Name = "lblWindowSize";
            this.lblWindowSize.Size = new System.Drawing.Size(425, 29);
            this.lblWindowSize.TabIndex = 4;
            this.lblWindowSize.Text = "Window size";
            // 
            // cbTabColor
            // 
            this.cbTabColor.AccessibleRole = AccessibleRole.PushButton;
            this.cbTabColor.CallBasePaintBackground = true;
            this.cbTabColor.ColorTable = eButtonColor.OrangeWithBackground;
            this.cbTabColor.Dock = DockStyle.Fill;
            this.cbTabColor.Image = ((System.Drawing.Image)(resources.GetObject("cbTabColor.Image")));
            this.cbTabColor.Location = new System.Drawing.Point(384, 189);
            this.cbTabColor.Name = "cbTabColor";
            this.cbTabColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cbTabColor.Size = new System.Drawing.Size(44, 22);
            this.cbTabColor.Style = eDotNetBarStyle.Windows7;
            this.cbTabColor.TabIndex = 10;
            this.cbTabColor.ThemeAware = true;
            this.cbTabColor.SelectedColorChanged += new System.EventHandler(this.cbTabColor_SelectedColorChanged);
            // 
            // btnCustomResolutions
            // 
            this.btnCustomResolutions.AccessibleRole = AccessibleRole.PushButton;
            this.btnCustomResolutions.CallBasePaintBackground = true;
            this.btnCustomResolutions.ColorTable = eButtonColor.OrangeWithBackground;
            this.btnCustomResolutions.Dock = DockStyle.Fill;
            this.btnCustomResolutions.Location = new System.Drawing.Point(384, 127);
            this.btnCustomResolutions.Name = "btnCustomResolutions";
            this.btnCustomResolutions.Size = new System.Drawing.Size(44, 21);
            this.btnCustomResolutions.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnCustomResolutions.TabIndex = 7;
            this.btnCustomResolutions.Text = "...";
            this.btnCustomResolutions.Click += new System.EventHandler(this.btnCustomResolutions_Click);
            // 
            // Display
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "Display";
            this.Size = new System.Drawing.Size(431, 214);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

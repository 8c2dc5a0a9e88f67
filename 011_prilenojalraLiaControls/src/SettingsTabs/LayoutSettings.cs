/*
 * Shows a preferences page of layout options: color style, status bar, tab captions, toolbar
 * positions and message display. The settings are stored in ProfileData. LoadPreferences copies
 * each stored value into an m_ snapshot field and into its control. HasChanged and SavePreferences
 * compare the controls against those snapshots, so they rely on LoadPreferences having run first.
 * SavePreferences writes only the values that differ, and for the two toolbar positions it also
 * notifies MenuHandler. Picking a color style applies it at once through StyleManager; saving only
 * stores it.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using prileno.CommonLib.Helper;
using prileno.vCCAPI.Preferences;
using prileno.vCCCommonLib.Configuration;
using prileno.jalraLiaCommonLib;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaControls.Properties;
using prileno.jalraLiaControls.TabPages;

namespace prileno.jalraLiaControls.SettingsTabs
{
    public class LayoutSettings : UserControl, IPreferencesTabPage, IPreferencesTabPageHelpTopic
    {
        /// <summary>
        /// Snapshot of the values read in LoadPreferences; each is compared with its control to
        /// decide whether anything changed and what to write.
        /// </summary>
        private bool m_ShowLogonInformationOnTabs;
        private bool m_ShowProtocolOnTabs;
        private bool m_ColoredTabs;
        private bool m_HideStatusbar;
        private bool m_AcquireExtAppNameForTabTitle;
        private bool m_UseMessagesWindow;
        /// <summary>
        /// Stored as the combo box index, which LoadResources defines as 0 None, 1 Bottom, 2 Top;
        /// SavePreferences casts the same index to ToolbarPosition.
        /// </summary>
        private int m_ToolbarPositionTabView;
        private int m_ToolbarPositionFullscreen;
        private System.ComponentModel.IContainer components;
        private LabelX labelXTabLayout;
        private CheckBox checkBoxShowLogonOnTab;
        private Label labelToolbarPosition;
        private CheckBox checkBoxShowProtocolOnTab;
        private ComboBox comboBoxToolbarPositionTabView;
        private CheckBox checkBoxColoredTabs;
        private LabelX labelXApplicationLayout;
        private CheckBox checkBoxHideStatusBar;
        private Label labelToolbarTab;
        private Label labelToolbarFullscreen;
        private ComboBox comboBoxToolbarPositionFullscreen;
        private Label labelColorStyle;
        private ComboBox comboBoxColorStyle;
        private CheckBox checkBoxAcquireExtAppNameForTabTitle;
        private LabelX labelXCustomizeMiscellaneous;
        private CheckBox checkBoxUseMessageWindow;
        /// <summary>
        /// Holds an eStyle name such as "Office2010Blue", matched against ListOfValues.Extension
        /// rather than the display text.
        /// </summary>
        private string m_ColorStyle = string.Empty;

        /// <summary>
        /// InitializeComponent must run first because LoadResources writes to controls it creates.
        /// </summary>
        public LayoutSettings()
        {
            InitializeComponent();
            LoadResources();
        }

        private void LoadResources()
        {
            labelXApplicationLayout.Text = Resources.LayoutSettings_Group_Application;
            labelXTabLayout.Text = Resources.LayoutSettings_Group_Tab;
            labelXCustomizeMiscellaneous.Text = Resources.LayoutSettings_Group_Miscellaneous;
            checkBoxShowLogonOnTab.Text = Resources.ShowLogonOnTab_Text;
            checkBoxShowProtocolOnTab.Text = Resources.ShowProtocolOnTab_Text;
            checkBoxColoredTabs.Text = Resources.ShowColoredTabs_Text;
            checkBoxUseMessageWindow.Text = Resources.UseMessageWindow_Text;
            checkBoxHideStatusBar.Text = Resources.HideStatusBar_Text;
            checkBoxAcquireExtAppNameForTabTitle.Text = Resources.AcquireExtAppNameForTabTitle_Text;
            labelToolbarPosition.Text = Resources.ToolbarPosition_Text;
            labelToolbarTab.Text = Resources.ToolbarPositionTabView_Text;
            labelToolbarFullscreen.Text = Resources.ToolbarPositionFullscreen_Text;
            labelColorStyle.Text = Resources.ColorStyle_Text;
            // The order of these three items is the mapping between the stored integer and
            // ToolbarPosition, so it must stay None, Bottom, Top in both combo boxes.
            comboBoxToolbarPositionTabView.Items.Add(Resources.ToolbarPosition_None);
            comboBoxToolbarPositionTabView.Items.Add(Resources.ToolbarPosition_Bottom);
            comboBoxToolbarPositionTabView.Items.Add(Resources.ToolbarPosition_Top);
            comboBoxToolbarPositionFullscreen.Items.Add(Resources.ToolbarPosition_None);
            comboBoxToolbarPositionFullscreen.Items.Add(Resources.ToolbarPosition_Bottom);
            comboBoxToolbarPositionFullscreen.Items.Add(Resources.ToolbarPosition_Top);
            // Each Extension must be an eStyle member name, because the selection handler passes
            // it to Enum.Parse; every Id here is 0 or more, so that handler always applies the
            // pick.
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

        #region IPreferencesTabPage Members

        public string Title => Resources.LayoutSettings_Title;

        /// <summary>
        /// Writes only the settings whose control differs from the loaded snapshot, which leaves
        /// untouched profile values as they are; the snapshots are not refreshed here.
        /// </summary>
        public bool SavePreferences()
        {
            if (m_ToolbarPositionTabView != comboBoxToolbarPositionTabView.SelectedIndex)
            {
                ProfileData.SetValue(ProfileKeys.ToolbarPositionTabView, comboBoxToolbarPositionTabView.SelectedIndex);
                // The toolbar settings are the only ones pushed to MenuHandler on save; the other
                // settings are only written to the profile.
                MenuHandler.OnChangeToolbarPositionTabView((ToolbarPosition)comboBoxToolbarPositionTabView.SelectedIndex);
            }

            if (m_ToolbarPositionFullscreen != comboBoxToolbarPositionFullscreen.SelectedIndex)
            {
                ProfileData.SetValue(ProfileKeys.ToolbarPositionFullscreen, comboBoxToolbarPositionFullscreen.SelectedIndex);
                MenuHandler.OnChangeToolbarPositionFullscreen((ToolbarPosition)comboBoxToolbarPositionFullscreen.SelectedIndex);
            }

            if (m_ShowProtocolOnTabs != checkBoxShowProtocolOnTab.Checked)
            {
                ProfileData.SetValue(ProfileKeys.ShowProtocolOnTabs, checkBoxShowProtocolOnTab.Checked);
            }

            if (m_ShowLogonInformationOnTabs != checkBoxShowLogonOnTab.Checked)
            {
                ProfileData.SetValue(ProfileKeys.ShowLogonInformationOnTabs, checkBoxShowLogonOnTab.Checked);
            }

            if (m_AcquireExtAppNameForTabTitle != checkBoxAcquireExtAppNameForTabTitle.Checked)
            {
                ProfileData.SetValue(ProfileKeys.AcquireExtAppNameForTabTitle, checkBoxAcquireExtAppNameForTabTitle.Checked);
            }

            if (m_ColoredTabs != checkBoxColoredTabs.Checked)
            {
                ProfileData.SetValue(ProfileKeys.ColoredTabs, checkBoxColoredTabs.Checked);
            }

            if (m_HideStatusbar != checkBoxHideStatusBar.Checked)
            {
                ProfileData.SetValue(ProfileKeys.HideStatusBar, checkBoxHideStatusBar.Checked);
            }

            // The style itself was already applied when it was selected, so this step only
            // persists the Extension string.
            if (m_ColorStyle != ((ListOfValues)comboBoxColorStyle.SelectedItem).Extension)
            {
                ProfileData.SetValue(ProfileKeys.ColorStyle, ((ListOfValues)comboBoxColorStyle.SelectedItem).Extension);
            }

            if (m_UseMessagesWindow != checkBoxUseMessageWindow.Checked)
            {
                ProfileData.SetValue(ProfileKeys.UseMessagesWindow, checkBoxUseMessageWindow.Checked);
            }
            // Returns true on every path; no setting is checked for validity here.
            return true;
        }

        /// <summary>
        /// Each value goes into its snapshot field before its control, so HasChanged reports false
        /// right after loading. A stored toolbar index outside -1..2 makes the SelectedIndex setter
        /// throw.
        /// </summary>
        public bool LoadPreferences()
        {
            m_ToolbarPositionTabView = ProfileData.GetValueAsInt32(ProfileKeys.ToolbarPositionTabView);
            comboBoxToolbarPositionTabView.SelectedIndex = m_ToolbarPositionTabView;
            m_ToolbarPositionFullscreen = ProfileData.GetValueAsInt32(ProfileKeys.ToolbarPositionFullscreen);
            comboBoxToolbarPositionFullscreen.SelectedIndex = m_ToolbarPositionFullscreen;
            m_ShowProtocolOnTabs = ProfileData.GetValueAsBoolean(ProfileKeys.ShowProtocolOnTabs);
            checkBoxShowProtocolOnTab.Checked = m_ShowProtocolOnTabs;
            m_ShowLogonInformationOnTabs = ProfileData.GetValueAsBoolean(ProfileKeys.ShowLogonInformationOnTabs);
            checkBoxShowLogonOnTab.Checked = m_ShowLogonInformationOnTabs;
            m_ColoredTabs = ProfileData.GetValueAsBoolean(ProfileKeys.ColoredTabs);
            checkBoxColoredTabs.Checked = m_ColoredTabs;
            m_HideStatusbar = ProfileData.GetValueAsBoolean(ProfileKeys.HideStatusBar);
            checkBoxHideStatusBar.Checked = m_HideStatusbar;
            m_UseMessagesWindow = ProfileData.GetValueAsBoolean(ProfileKeys.UseMessagesWindow);
            checkBoxUseMessageWindow.Checked = m_UseMessagesWindow;
            m_AcquireExtAppNameForTabTitle = ProfileData.GetValueAsBoolean(ProfileKeys.AcquireExtAppNameForTabTitle);
            checkBoxAcquireExtAppNameForTabTitle.Checked = m_AcquireExtAppNameForTabTitle;
            // The color style is taken from the style StyleManager has now, not from the profile.
            // Setting SelectedItem fires the selection handler, which reapplies that same style.
            // If no item matches, the previous selection stays.
            m_ColorStyle = StyleManager.Style.ToString();
            foreach (ListOfValues item in comboBoxColorStyle.Items)
            {
                if (item.Extension == m_ColorStyle)
                {
                    comboBoxColorStyle.SelectedItem = item;
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// Compares every control with its loaded snapshot and returns true at the first
        /// difference. Example: the tab view position is loaded as 1 (Bottom) and the user picks
        /// Top (index 2), so 2 != 1 gives true.
        /// </summary>
        public bool HasChanged()
        {
            return ((comboBoxToolbarPositionTabView.SelectedIndex != m_ToolbarPositionTabView)
                    || (comboBoxToolbarPositionFullscreen.SelectedIndex != m_ToolbarPositionFullscreen)
                    || (((ListOfValues)comboBoxColorStyle.SelectedItem).Extension != m_ColorStyle)
                    || (checkBoxShowLogonOnTab.Checked != m_ShowLogonInformationOnTabs)
                    || (checkBoxShowProtocolOnTab.Checked != m_ShowProtocolOnTabs)
                    || (checkBoxColoredTabs.Checked != m_ColoredTabs)
                    || (checkBoxUseMessageWindow.Checked != m_UseMessagesWindow)
                    || (checkBoxHideStatusBar.Checked != m_HideStatusbar)
                    || (checkBoxAcquireExtAppNameForTabTitle.Checked != m_AcquireExtAppNameForTabTitle)
                );
        }
        #endregion
        #region Implementation of IPreferencesTabPageHelpTopic
        /// <summary>
        /// The help topic constant is cast to int to satisfy IPreferencesTabPageHelpTopic.
        /// </summary>
        public int HelpTopicId => (int)vCCCommonLib.Helper.HelpTopics.JALRALIA_PREFERENCES_USER_LAYOUT;
        #endregion


        /// <summary>
        /// Applies the chosen style as soon as the selection changes, before any save. For example,
        /// "Windows 7" parses its Extension "Windows7Blue" into an eStyle and passes it to
        /// ChangeStyle with Color.Empty.
        /// </summary>
        private void comboBoxColorStyle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ListOfValues lov = (ListOfValues)comboBoxColorStyle.SelectedItem;
            if (lov.Id > -1)
            {
                eStyle st = (eStyle)System.Enum.Parse(typeof(eStyle), lov.Extension);
                StyleManager.ChangeStyle(st, Color.Empty);
            }
        }

        /// <summary>
        /// Disposes the designer component container when disposing from code, then lets the base
        /// class release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout with English placeholder texts that LoadResources overwrites with
        /// resource strings. It is also where the color style handler is wired, so the handler is
        /// already live when LoadResources and LoadPreferences fill and select items.
        /// </summary>
        private void InitializeComponent()
        {
            labelXTabLayout = new LabelX();
            checkBoxShowLogonOnTab = new CheckBox();
            labelToolbarPosition = new Label();
            checkBoxShowProtocolOnTab = new CheckBox();
            comboBoxToolbarPositionTabView = new ComboBox();
            checkBoxColoredTabs = new CheckBox();
            labelXApplicationLayout = new LabelX();
            checkBoxHideStatusBar = new CheckBox();
            labelToolbarTab = new Label();
            labelToolbarFullscreen = new Label();
            comboBoxToolbarPositionFullscreen = new ComboBox();
            labelColorStyle = new Label();
            comboBoxColorStyle = new ComboBox();
            checkBoxAcquireExtAppNameForTabTitle = new CheckBox();
            labelXCustomizeMiscellaneous = new LabelX();
            checkBoxUseMessageWindow = new CheckBox();
            SuspendLayout();
            //
            // labelXTabLayout
            //
            labelXTabLayout.AutoSize = true;
            labelXTabLayout.BackgroundStyle.Class = "";
            labelXTabLayout.BackgroundStyle.CornerType = eCornerType.Square;
            labelXTabLayout.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelXTabLayout.Location = new Point(3, 99);
            labelXTabLayout.Name = "labelXTabLayout";
            labelXTabLayout.Size = new Size(145, 18);
            labelXTabLayout.TabIndex = 4;
            labelXTabLayout.Text = "Customize the tab layout";
            //
            // checkBoxShowLogonOnTab
            //
            checkBoxShowLogonOnTab.AutoSize = true;
            checkBoxShowLogonOnTab.Location = new Point(17, 126);
            checkBoxShowLogonOnTab.Name = "checkBoxShowLogonOnTab";
            checkBoxShowLogonOnTab.Size = new Size(174, 17);
            checkBoxShowLogonOnTab.TabIndex = 5;
            checkBoxShowLogonOnTab.Text = "Show logon information on tabs";
            checkBoxShowLogonOnTab.UseVisualStyleBackColor = true;
            //
            // labelToolbarPosition
            //
            labelToolbarPosition.AutoSize = true;
            labelToolbarPosition.Location = new Point(14, 221);
            labelToolbarPosition.Name = "labelToolbarPosition";
            labelToolbarPosition.Size = new Size(82, 13);
            labelToolbarPosition.TabIndex = 9;
            labelToolbarPosition.Text = "Toolbar position";
            //
            // checkBoxShowProtocolOnTab
            //
            checkBoxShowProtocolOnTab.AutoSize = true;
            checkBoxShowProtocolOnTab.Location = new Point(17, 149);
            checkBoxShowProtocolOnTab.Name = "checkBoxShowProtocolOnTab";
            checkBoxShowProtocolOnTab.Size = new Size(132, 17);
            checkBoxShowProtocolOnTab.TabIndex = 6;
            checkBoxShowProtocolOnTab.Text = "Show protocol on tabs";
            checkBoxShowProtocolOnTab.UseVisualStyleBackColor = true;
            //
            // comboBoxToolbarPositionTabView
            //
            comboBoxToolbarPositionTabView.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxToolbarPositionTabView.DropDownWidth = 121;
            comboBoxToolbarPositionTabView.FormattingEnabled = true;
            comboBoxToolbarPositionTabView.Location = new Point(191, 241);
            comboBoxToolbarPositionTabView.Margin = new Padding(3, 3, 3, 0);
            comboBoxToolbarPositionTabView.Name = "comboBoxToolbarPositionTabView";
            comboBoxToolbarPositionTabView.Size = new Size(101, 21);
            comboBoxToolbarPositionTabView.TabIndex = 11;
            //
            // checkBoxColoredTabs
            //
            checkBoxColoredTabs.AutoSize = true;
            checkBoxColoredTabs.Location = new Point(17, 172);
            checkBoxColoredTabs.Name = "checkBoxColoredTabs";
            checkBoxColoredTabs.Size = new Size(114, 17);
            checkBoxColoredTabs.TabIndex = 7;
            checkBoxColoredTabs.Text = "Show colored tabs";
            checkBoxColoredTabs.UseVisualStyleBackColor = true;
            //
            // labelXApplicationLayout
            //
            labelXApplicationLayout.AutoSize = true;
            labelXApplicationLayout.BackgroundStyle.Class = "";
            labelXApplicationLayout.BackgroundStyle.CornerType = eCornerType.Square;
            labelXApplicationLayout.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelXApplicationLayout.Location = new Point(3, 3);
            labelXApplicationLayout.Name = "labelXApplicationLayout";
            labelXApplicationLayout.Size = new Size(188, 18);
            labelXApplicationLayout.TabIndex = 0;
            labelXApplicationLayout.Text = "Customize the application layout";
            //
            // checkBoxHideStatusBar
            //
            checkBoxHideStatusBar.AutoSize = true;
            checkBoxHideStatusBar.Location = new Point(17, 27);
            checkBoxHideStatusBar.Name = "checkBoxHideStatusBar";
            checkBoxHideStatusBar.Size = new Size(97, 17);
            checkBoxHideStatusBar.TabIndex = 1;
            checkBoxHideStatusBar.Text = "Hide status bar";
            checkBoxHideStatusBar.UseVisualStyleBackColor = true;
            //
            // labelToolbarTab
            //
            labelToolbarTab.AutoSize = true;
            labelToolbarTab.Location = new Point(32, 244);
            labelToolbarTab.Name = "labelToolbarTab";
            labelToolbarTab.Size = new Size(51, 13);
            labelToolbarTab.TabIndex = 10;
            labelToolbarTab.Text = "Tab view";
            //
            // labelToolbarFullscreen
            //
            labelToolbarFullscreen.AutoSize = true;
            labelToolbarFullscreen.Location = new Point(32, 268);
            labelToolbarFullscreen.Name = "labelToolbarFullscreen";
            labelToolbarFullscreen.Size = new Size(55, 13);
            labelToolbarFullscreen.TabIndex = 12;
            labelToolbarFullscreen.Text = "Fullscreen";
            //
            // comboBoxToolbarPositionFullscreen
            //
            comboBoxToolbarPositionFullscreen.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxToolbarPositionFullscreen.DropDownWidth = 121;
            comboBoxToolbarPositionFullscreen.FormattingEnabled = true;
            comboBoxToolbarPositionFullscreen.Location = new Point(191, 265);
            comboBoxToolbarPositionFullscreen.Margin = new Padding(3, 3, 3, 0);
            comboBoxToolbarPositionFullscreen.Name = "comboBoxToolbarPositionFullscreen";
            comboBoxToolbarPositionFullscreen.Size = new Size(101, 21);
            comboBoxToolbarPositionFullscreen.TabIndex = 13;
            //
            // labelColorStyle
            //
            labelColorStyle.AutoSize = true;
            labelColorStyle.Location = new Point(14, 55);
            labelColorStyle.Name = "labelColorStyle";
            labelColorStyle.Size = new Size(55, 13);
            labelColorStyle.TabIndex = 2;
            labelColorStyle.Text = "Color style";
            //
            // comboBoxColorStyle
            //
            comboBoxColorStyle.DisplayMember = "Text";
            comboBoxColorStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxColorStyle.DropDownWidth = 121;
            comboBoxColorStyle.FormattingEnabled = true;
            comboBoxColorStyle.Location = new Point(136, 52);
            comboBoxColorStyle.Margin = new Padding(3, 3, 3, 0);
            comboBoxColorStyle.Name = "comboBoxColorStyle";
            comboBoxColorStyle.Size = new Size(156, 21);
            comboBoxColorStyle.TabIndex = 3;
            comboBoxColorStyle.ValueMember = "Id";
            comboBoxColorStyle.SelectedIndexChanged += new System.EventHandler(comboBoxColorStyle_SelectedIndexChanged);
            //
            // checkBoxAcquireExtAppNameForTabTitle
            //
            checkBoxAcquireExtAppNameForTabTitle.AutoSize = true;
            checkBoxAcquireExtAppNameForTabTitle.Location = new Point(17, 195);
            checkBoxAcquireExtAppNameForTabTitle.Name = "checkBoxAcquireExtAppNameForTabTitle";
            checkBoxAcquireExtAppNameForTabTitle.Size = new Size(168, 17);
            checkBoxAcquireExtAppNameForTabTitle.TabIndex = 8;
            checkBoxAcquireExtAppNameForTabTitle.Text = "Show ext. app. title on tab title";
            checkBoxAcquireExtAppNameForTabTitle.UseVisualStyleBackColor = true;
            //
            // labelXCustomizeMiscellaneous
            //
            labelXCustomizeMiscellaneous.AutoSize = true;
            labelXCustomizeMiscellaneous.BackgroundStyle.Class = "";
            labelXCustomizeMiscellaneous.BackgroundStyle.CornerType = eCornerType.Square;
            labelXCustomizeMiscellaneous.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelXCustomizeMiscellaneous.Location = new Point(4, 308);
            labelXCustomizeMiscellaneous.Name = "labelXCustomizeMiscellaneous";
            labelXCustomizeMiscellaneous.Size = new Size(145, 18);
            labelXCustomizeMiscellaneous.TabIndex = 15;
            labelXCustomizeMiscellaneous.Text = "Customize miscellaneous";
            //
            // checkBoxUseMessageWindow
            //
            checkBoxUseMessageWindow.AutoSize = true;
            checkBoxUseMessageWindow.Location = new Point(17, 333);
            checkBoxUseMessageWindow.Name = "checkBoxUseMessageWindow";
            checkBoxUseMessageWindow.Size = new Size(324, 17);
            checkBoxUseMessageWindow.TabIndex = 16;
            checkBoxUseMessageWindow.Text = "Write messages to Message window instead of Message boxes";
            checkBoxUseMessageWindow.UseVisualStyleBackColor = true;
            //
            // LayoutSettings
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(checkBoxUseMessageWindow);
            Controls.Add(labelXCustomizeMiscellaneous);
            Controls.Add(checkBoxAcquireExtAppNameForTabTitle);
            Controls.Add(comboBoxColorStyle);
            Controls.Add(labelColorStyle);
            Controls.Add(comboBoxToolbarPositionFullscreen);
            Controls.Add(labelToolbarFullscreen);
            Controls.Add(labelToolbarTab);
            Controls.Add(checkBoxHideStatusBar);
            Controls.Add(labelXApplicationLayout);
            Controls.Add(labelXTabLayout);
            Controls.Add(checkBoxShowLogonOnTab);
            Controls.Add(labelToolbarPosition);
            Controls.Add(checkBoxShowProtocolOnTab);
            Controls.Add(comboBoxToolbarPositionTabView);
            Controls.Add(checkBoxColoredTabs);
            Name = "LayoutSettings";
            Size = new Size(386, 454);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

/*
 * Shows application-wide options in a WinForms preferences tab, using check boxes and two
 * drop-downs, and stores them through ProfileData. LoadPreferences copies each stored value into a
 * matching m_ field and into its control. HasChanged and SavePreferences compare every control
 * with those fields, so LoadPreferences must run before either of them is meaningful. The
 * constructor first builds the controls and then fills the delimiter and tray-icon lists, which
 * LoadPreferences needs in order to select items by index or value. SavePreferences writes only
 * the values that differ, and it also notifies MenuHandler when the tray-icon mode or the
 * extended-shortcut setting changes.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using prileno.vCCAPI.Preferences;
using prileno.vCCCommonLib.Configuration;
using prileno.jalraLiaControls.Properties;
using prileno.jalraLiaControls.TabPages;
using prileno.jalraLiaCommonLib.Params;
using prileno.CommonLib.Helper;

namespace prileno.jalraLiaControls.SettingsTabs
{
    public class ApplicationSettings : UserControl, IPreferencesTabPage, IPreferencesTabPageHelpTopic
    {
        #region members

        /// <summary>
        /// Each m_ field holds the value read by the last LoadPreferences and serves as the
        /// baseline that HasChanged and SavePreferences compare the controls against.
        /// </summary>
        private bool m_LoginIntegrated;
        private bool m_SaveTree;
        private bool m_SaveLastSelected;
        private bool m_ExtendedShortcuts;
        private bool m_DisableCaching;
        private bool m_CheckForNewsOnStartup;
        /// <summary>
        /// Stores the tray combo's index, where 0, 1 and 2 follow the order in which LoadResources
        /// adds Never, Minimized and Always; SavePreferences casts that index to
        /// ShowSysTrayIconTypes.
        /// </summary>
        private int m_ShowSysTrayIcon;
        /// <summary>
        /// Holds the delimiter string itself, for example ";", and not its position in the list.
        /// </summary>
        private string m_Delimiter;
        
        /// <summary>
        /// Bound to comboBoxDelimiter, whose ValueMember is "Text"; each entry's Text is what gets
        /// compared on load and saved through SelectedValue.
        /// </summary>
        private List<ListOfValues> mapDelimiter;

        #endregion members

        #region constructor

        public ApplicationSettings()
        {
            // InitializeComponent must come first, because LoadResources writes to the controls it
            // creates.
            InitializeComponent();
            LoadResources();
        }

        private void LoadResources()
        {
            this.checkBoxPassThroughAuthentication.Text = Resources.ApplicationSettings_PassThroughAuthentication;
            this.checkBoxSaveTree.Text = prileno.vCCCommonLib.Configuration.GetResources.Res("CommonPreferences.CheckBox.SaveTreeSettings.Text");

            this.checkBoxSaveLastSelectedNode.Text = prileno.vCCCommonLib.Configuration.GetResources.Res("CommonPreferences.CheckBox.SaveTreeLastSelected.Text");
            this.checkBoxExtendedShortcuts.Text = Resources.ApplicationSettings_CheckBox_ExtendedShortcuts;
            this.checkBoxDisableCaching.Text = Resources.ApplicationSettings_CheckBox_DisableCaching;
            this.checkBoxCheckForNewsOnStartup.Text = Resources.ApplicationSettings_CheckBox_CheckForNewsOnStartup;
            
            this.labelShowSysTrayIcon.Text = Resources.ShowSysTrayIcon_Text;
            
            this.labelXApplicationSettings.Text = Resources.ApplicationSettings_Group_GeneralSettings;
            this.labelXLoginSettings.Text = Resources.ApplicationSettings_Group_LoginSettings;
            this.labelXCaching.Text = Resources.ApplicationSettings_Group_Caching;
            this.labelDelimiter.Text = prileno.vCCCommonLib.Configuration.GetResources.Res("CommonPreferences.Label.Delimiter.Text");            

            // Six entries pair a number with a delimiter string (space, tab, colon, semicolon,
            // comma, pipe) and a localized caption.
            this.mapDelimiter = new List<ListOfValues>();
            this.mapDelimiter.Add(new ListOfValues(0, " ", prileno.vCCCommonLib.Configuration.GetResources.Res("CommonPreferences.ImportExportDelimiter.Space")));
            this.mapDelimiter.Add(new ListOfValues(1, "\t", prileno.vCCCommonLib.Configuration.GetResources.Res("CommonPreferences.ImportExportDelimiter.Tab")));
            this.mapDelimiter.Add(new ListOfValues(2, ":", prileno.vCCCommonLib.Configuration.GetResources.Res("CommonPreferences.ImportExportDelimiter.Colon")));
            this.mapDelimiter.Add(new ListOfValues(3, ";", prileno.vCCCommonLib.Configuration.GetResources.Res("CommonPreferences.ImportExportDelimiter.Semicolon")));
            this.mapDelimiter.Add(new ListOfValues(4, ",", prileno.vCCCommonLib.Configuration.GetResources.Res("CommonPreferences.ImportExportDelimiter.Comma")));
            this.mapDelimiter.Add(new ListOfValues(5, "|", prileno.vCCCommonLib.Configuration.GetResources.Res("CommonPreferences.ImportExportDelimiter.Pipe")));
            
            // The binding happens after all adds; the combo then shows the first entry (space)
            // until LoadPreferences selects another.
            this.comboBoxDelimiter.DataSource = this.mapDelimiter;
            
            // The order of these three items defines the integer stored under ShowSysTrayIcon, so
            // reordering them changes what saved values mean.
            this.comboBoxShowSysTrayIcon.Items.Clear();
            this.comboBoxShowSysTrayIcon.Items.Add(Resources.ShowSysTrayIconNever);
            this.comboBoxShowSysTrayIcon.Items.Add(Resources.ShowSysTrayIconMinimized);
            this.comboBoxShowSysTrayIcon.Items.Add(Resources.ShowSysTrayIconAlways);
        }

        #endregion constructor

        #region interface IPreferencesTabPage

        public string Title
        {
            get
            {
                return Resources.ApplicationSettings_Title;
            }
        }

        /// <summary>
        /// Writes a profile key only when its control differs from the loaded field. For example,
        /// if SaveTree loaded as false and the box is now checked, only SetValue(SaveTree, true)
        /// runs for that option. The fields are not updated here.
        /// </summary>
        public bool SavePreferences()
        {
            if (this.m_LoginIntegrated != this.checkBoxPassThroughAuthentication.Checked)
            {
                ProfileData.SetValue(ProfileKeys.PassThroughAuthentication, this.checkBoxPassThroughAuthentication.Checked);
            }
            if (this.m_SaveTree != this.checkBoxSaveTree.Checked)
            {
                ProfileData.SetValue(ProfileKeys.SaveTree, this.checkBoxSaveTree.Checked);
            }
            if (this.m_SaveLastSelected != this.checkBoxSaveLastSelectedNode.Checked)
            {
                ProfileData.SetValue(ProfileKeys.SaveLastSelected, this.checkBoxSaveLastSelectedNode.Checked);
            }
            if (this.m_DisableCaching != this.checkBoxDisableCaching.Checked)
            {
                ProfileData.SetValue(ProfileKeys.DisableCaching, this.checkBoxDisableCaching.Checked);
            }
            if (this.m_CheckForNewsOnStartup != this.checkBoxCheckForNewsOnStartup.Checked)
            {
                ProfileData.SetValue(ProfileKeys.CheckForNewsOnStartup, this.checkBoxCheckForNewsOnStartup.Checked);
            }
            if (this.m_ShowSysTrayIcon != this.comboBoxShowSysTrayIcon.SelectedIndex)
            {
                ProfileData.SetValue(ProfileKeys.ShowSysTrayIcon, this.comboBoxShowSysTrayIcon.SelectedIndex);
                // The new index is also passed to MenuHandler as a ShowSysTrayIconTypes value, so
                // the tray icon follows the new mode as well as the stored profile.
                MenuHandler.OnChangeSysTrayIcon((ShowSysTrayIconTypes) this.comboBoxShowSysTrayIcon.SelectedIndex);
            }
            if (this.m_ExtendedShortcuts != this.checkBoxExtendedShortcuts.Checked)
            {
                ProfileData.SetValue(ProfileKeys.UseShortcutHook, this.checkBoxExtendedShortcuts.Checked);
                // The new state is also passed to MenuHandler so the shortcut hook is switched
                // along with the stored setting.
                MenuHandler.OnChangeHookManager(this.checkBoxExtendedShortcuts.Checked);
            }
            if (this.m_Delimiter != this.comboBoxDelimiter.SelectedValue.ToString())
            {
                // SelectedValue is the Text of the chosen entry, for example "|" for the pipe
                // entry.
                ProfileData.SetValue(ProfileKeys.ImportExportDelimiter, this.comboBoxDelimiter.SelectedValue.ToString());                
            }
            
            // Returns true on every path, whether or not anything was written.
            return true;
        }

        /// <summary>
        /// Several keys are read without an explicit default, while SaveTree, SaveLastSelected and
        /// DisableCaching default to false and the delimiter defaults to ";". Returns true on every
        /// path.
        /// </summary>
        public bool LoadPreferences()
        {            
            // check for news on startup
            m_CheckForNewsOnStartup = ProfileData.GetValueAsBoolean(ProfileKeys.CheckForNewsOnStartup);
            this.checkBoxCheckForNewsOnStartup.Checked = m_CheckForNewsOnStartup;

            // extended shortcuts
            m_ExtendedShortcuts = ProfileData.GetValueAsBoolean(ProfileKeys.UseShortcutHook);
            this.checkBoxExtendedShortcuts.Checked = m_ExtendedShortcuts;

            // load integrated security
            m_LoginIntegrated = ProfileData.GetValueAsBoolean(ProfileKeys.PassThroughAuthentication);
            this.checkBoxPassThroughAuthentication.Checked = m_LoginIntegrated;

            // save tree settings?
            m_SaveTree = ProfileData.GetValueAsBoolean(ProfileKeys.SaveTree, false);
            this.checkBoxSaveTree.Checked = m_SaveTree;

            //save last selected node?
            m_SaveLastSelected = ProfileData.GetValueAsBoolean(ProfileKeys.SaveLastSelected, false);
            this.checkBoxSaveLastSelectedNode.Checked = m_SaveLastSelected;

            // disable caching
            m_DisableCaching = ProfileData.GetValueAsBoolean(ProfileKeys.DisableCaching, false);
            this.checkBoxDisableCaching.Checked = m_DisableCaching;

            // show systray icon

            m_ShowSysTrayIcon = ProfileData.GetValueAsInt32(ProfileKeys.ShowSysTrayIcon);
            // The stored integer is used directly as the index, so a value outside 0 to 2 makes
            // the ComboBox setter throw ArgumentOutOfRangeException.
            this.comboBoxShowSysTrayIcon.SelectedIndex = m_ShowSysTrayIcon;

            //delimiter
            m_Delimiter = ProfileData.GetValueAsString(ProfileKeys.ImportExportDelimiter, ";");
            
            // The loop selects the entry whose Text equals the stored string; for example, "|"
            // selects index 5. If nothing matches, the first entry stays selected, and HasChanged
            // then reports a change because " " differs from the stored value.
            for (int i = 0; i < this.comboBoxDelimiter.Items.Count; i++)
            {
                if (((ListOfValues)comboBoxDelimiter.Items[i]).Text == this.m_Delimiter)
                {
                    comboBoxDelimiter.SelectedIndex = i;
                }
            }
            
            
            return true;
        }

        /// <summary>
        /// Makes the same eight comparisons as SavePreferences and returns true as soon as any
        /// control differs from its loaded field.
        /// </summary>
        public bool HasChanged()
        {
            return (this.m_LoginIntegrated != this.checkBoxPassThroughAuthentication.Checked)||
                    (this.m_ExtendedShortcuts != this.checkBoxExtendedShortcuts.Checked) ||
                    (this.m_CheckForNewsOnStartup != this.checkBoxCheckForNewsOnStartup.Checked) ||
                    (this.m_SaveTree != this.checkBoxSaveTree.Checked) ||
                    (this.m_SaveLastSelected != this.checkBoxSaveLastSelectedNode.Checked) ||
                    (this.m_DisableCaching != this.checkBoxDisableCaching.Checked) ||
                    (this.m_ShowSysTrayIcon != this.comboBoxShowSysTrayIcon.SelectedIndex) ||
                    (this.m_Delimiter != this.comboBoxDelimiter.SelectedValue.ToString());
        }
        #endregion interface IPreferencesTabPage

        #region interface IPreferencesTabPageHelpTopic

        /// <summary>
        /// Returns the library's help-topic enum value as an int for the preferences host.
        /// </summary>
        public int HelpTopicId
        {
            get { return (int)vCCCommonLib.Helper.HelpTopics.JALRALIA_PREFERENCES_USER_APPLICATION; }
        }
        #endregion interface IPreferencesTabPageHelpTopic


        /// <summary>
        /// Marks every key press as suppressed, so the key is not passed on to the control that
        /// raised the event.
        /// </summary>
        private void numericUpDownVideoFPS_KeyDown(object sender, KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.LabelX labelXApplicationSettings;
        private DevComponents.DotNetBar.LabelX labelXLoginSettings;
        private System.Windows.Forms.CheckBox checkBoxPassThroughAuthentication;
        private System.Windows.Forms.ComboBox comboBoxDelimiter;
        private System.Windows.Forms.Label labelDelimiter;
        private System.Windows.Forms.CheckBox checkBoxSaveLastSelectedNode;
        private System.Windows.Forms.CheckBox checkBoxSaveTree;
        private System.Windows.Forms.Label labelShowSysTrayIcon;
        private System.Windows.Forms.ComboBox comboBoxShowSysTrayIcon;
        private System.Windows.Forms.CheckBox checkBoxExtendedShortcuts;
        private System.Windows.Forms.CheckBox checkBoxDisableCaching;
        private DevComponents.DotNetBar.LabelX labelXCaching;
        private System.Windows.Forms.CheckBox checkBoxCheckForNewsOnStartup;

        /// <summary>
        /// Disposes the designer's component container, when present, before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and positions the controls. Every Text set here is later replaced by
        /// LoadResources, and the list contents are filled there too, not here.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelXApplicationSettings = new DevComponents.DotNetBar.LabelX();
            this.labelXLoginSettings = new DevComponents.DotNetBar.LabelX();
            this.checkBoxPassThroughAuthentication = new System.Windows.Forms.CheckBox();
            this.comboBoxDelimiter = new System.Windows.Forms.ComboBox();
            this.labelDelimiter = new System.Windows.Forms.Label();
            this.checkBoxSaveLastSelectedNode = new System.Windows.Forms.CheckBox();
            this.checkBoxSaveTree = new System.Windows.Forms.CheckBox();
            this.labelShowSysTrayIcon = new System.Windows.Forms.Label();
            this.comboBoxShowSysTrayIcon = new System.Windows.Forms.ComboBox();
            this.checkBoxExtendedShortcuts = new System.Windows.Forms.CheckBox();
            this.checkBoxDisableCaching = new System.Windows.Forms.CheckBox();
            this.labelXCaching = new DevComponents.DotNetBar.LabelX();
            this.checkBoxCheckForNewsOnStartup = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // labelXApplicationSettings
            // 
            this.labelXApplicationSettings.AutoSize = true;
            this.labelXApplicationSettings.BackgroundStyle.Class = "";
            this.labelXApplicationSettings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXApplicationSettings.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXApplicationSettings.Location = new System.Drawing.Point(3, 3);
            this.labelXApplicationSettings.Name = "labelXApplicationSettings";
            this.labelXApplicationSettings.Size = new System.Drawing.Size(176, 18);
            this.labelXApplicationSettings.TabIndex = 0;
            this.labelXApplicationSettings.Text = "Customize application settings";
            // 
            // labelXLoginSettings
            // 
            this.labelXLoginSettings.AutoSize = true;
            this.labelXLoginSettings.BackgroundStyle.Class = "";
            this.labelXLoginSettings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXLoginSettings.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXLoginSettings.Location = new System.Drawing.Point(3, 179);
            this.labelXLoginSettings.Name = "labelXLoginSettings";
            this.labelXLoginSettings.Size = new System.Drawing.Size(82, 18);
            this.labelXLoginSettings.TabIndex = 9;
            this.labelXLoginSettings.Text = "Login settings";
            // 
            // checkBoxPassThroughAuthentication
            // 
            this.checkBoxPassThroughAuthentication.AutoSize = true;
            this.checkBoxPassThroughAuthentication.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxPassThroughAuthentication.Location = new System.Drawing.Point(14, 206);
            this.checkBoxPassThroughAuthentication.Name = "checkBoxPassThroughAuthentication";
            this.checkBoxPassThroughAuthentication.Size = new System.Drawing.Size(163, 17);
            this.checkBoxPassThroughAuthentication.TabIndex = 10;
            this.checkBoxPassThroughAuthentication.Text = "Pass Through Authentication";
            // 
            // comboBoxDelimiter
            // 
            this.comboBoxDelimiter.DisplayMember = "Extension";
            this.comboBoxDelimiter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDelimiter.Location = new System.Drawing.Point(321, 148);
            this.comboBoxDelimiter.Name = "comboBoxDelimiter";
            this.comboBoxDelimiter.Size = new System.Drawing.Size(130, 21);
            this.comboBoxDelimiter.TabIndex = 8;
            this.comboBoxDelimiter.ValueMember = "Text";
            // 
            // labelDelimiter
            // 
            this.labelDelimiter.AutoSize = true;
            this.labelDelimiter.Location = new System.Drawing.Point(12, 151);
            this.labelDelimiter.Name = "labelDelimiter";
            this.labelDelimiter.Size = new System.Drawing.Size(154, 13);
            this.labelDelimiter.TabIndex = 7;
            this.labelDelimiter.Text = "Trennzeichen für Import/Export";
            this.labelDelimiter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxSaveLastSelectedNode
            // 
            this.checkBoxSaveLastSelectedNode.AutoSize = true;
            this.checkBoxSaveLastSelectedNode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxSaveLastSelectedNode.Location = new System.Drawing.Point(14, 53);
            this.checkBoxSaveLastSelectedNode.Name = "checkBoxSaveLastSelectedNode";
            this.checkBoxSaveLastSelectedNode.Size = new System.Drawing.Size(192, 17);
            this.checkBoxSaveLastSelectedNode.TabIndex = 2;
            this.checkBoxSaveLastSelectedNode.Text = "Zuletzt selektiertes Node speichern";
            // 
            // checkBoxSaveTree
            // 
            this.checkBoxSaveTree.AutoSize = true;
            this.checkBoxSaveTree.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxSaveTree.Location = new System.Drawing.Point(14, 30);
            this.checkBoxSaveTree.Name = "checkBoxSaveTree";
            this.checkBoxSaveTree.Size = new System.Drawing.Size(140, 17);
            this.checkBoxSaveTree.TabIndex = 1;
            this.checkBoxSaveTree.Text = "Baum-Ansicht speichern";
            // 
            // labelShowSysTrayIcon
            // 
            this.labelShowSysTrayIcon.AutoSize = true;
            this.labelShowSysTrayIcon.Location = new System.Drawing.Point(11, 125);
            this.labelShowSysTrayIcon.Name = "labelShowSysTrayIcon";
            this.labelShowSysTrayIcon.Size = new System.Drawing.Size(216, 13);
            this.labelShowSysTrayIcon.TabIndex = 5;
            this.labelShowSysTrayIcon.Text = "jalraLia-Icon im Informationsbereich einblenden";
            this.labelShowSysTrayIcon.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxShowSysTrayIcon
            // 
            this.comboBoxShowSysTrayIcon.DisplayMember = "Extension";
            this.comboBoxShowSysTrayIcon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxShowSysTrayIcon.Location = new System.Drawing.Point(321, 122);
            this.comboBoxShowSysTrayIcon.Name = "comboBoxShowSysTrayIcon";
            this.comboBoxShowSysTrayIcon.Size = new System.Drawing.Size(130, 21);
            this.comboBoxShowSysTrayIcon.TabIndex = 6;
            this.comboBoxShowSysTrayIcon.ValueMember = "Text";
            // 
            // checkBoxExtendedShortcuts
            // 
            this.checkBoxExtendedShortcuts.AutoSize = true;
            this.checkBoxExtendedShortcuts.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxExtendedShortcuts.Location = new System.Drawing.Point(14, 99);
            this.checkBoxExtendedShortcuts.Name = "checkBoxExtendedShortcuts";
            this.checkBoxExtendedShortcuts.Size = new System.Drawing.Size(297, 17);
            this.checkBoxExtendedShortcuts.TabIndex = 4;
            this.checkBoxExtendedShortcuts.Text = "Erweiterte Shortcut-Funktionalität (ALT-SHIFT + Shortcut)";
            // 
            // checkBoxDisableCaching
            // 
            this.checkBoxDisableCaching.AutoSize = true;
            this.checkBoxDisableCaching.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxDisableCaching.Location = new System.Drawing.Point(15, 259);
            this.checkBoxDisableCaching.Name = "checkBoxDisableCaching";
            this.checkBoxDisableCaching.Size = new System.Drawing.Size(322, 17);
            this.checkBoxDisableCaching.TabIndex = 12;
            this.checkBoxDisableCaching.Text = "Disable data caching (real time data access in multi user mode)";
            // 
            // labelXCaching
            // 
            this.labelXCaching.AutoSize = true;
            this.labelXCaching.BackgroundStyle.Class = "";
            this.labelXCaching.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXCaching.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXCaching.Location = new System.Drawing.Point(3, 235);
            this.labelXCaching.Name = "labelXCaching";
            this.labelXCaching.Size = new System.Drawing.Size(48, 18);
            this.labelXCaching.TabIndex = 11;
            this.labelXCaching.Text = "Caching";
            // 
            // checkBoxCheckForNewsOnStartup
            // 
            this.checkBoxCheckForNewsOnStartup.AutoSize = true;
            this.checkBoxCheckForNewsOnStartup.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxCheckForNewsOnStartup.Location = new System.Drawing.Point(14, 76);
            this.checkBoxCheckForNewsOnStartup.Name = "checkBoxCheckForNewsOnStartup";
            this.checkBoxCheckForNewsOnStartup.Size = new System.Drawing.Size(208, 17);
            this.checkBoxCheckForNewsOnStartup.TabIndex = 3;
            this.checkBoxCheckForNewsOnStartup.Text = "News und Update beim Start anzeigen";
            // 
            // ApplicationSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.checkBoxCheckForNewsOnStartup);
            this.Controls.Add(this.checkBoxDisableCaching);
            this.Controls.Add(this.labelXCaching);
            this.Controls.Add(this.checkBoxExtendedShortcuts);
            this.Controls.Add(this.comboBoxShowSysTrayIcon);
            this.Controls.Add(this.labelShowSysTrayIcon);
            this.Controls.Add(this.comboBoxDelimiter);
            this.Controls.Add(this.labelDelimiter);
            this.Controls.Add(this.checkBoxSaveLastSelectedNode);
            this.Controls.Add(this.checkBoxSaveTree);
            this.Controls.Add(this.checkBoxPassThroughAuthentication);
            this.Controls.Add(this.labelXLoginSettings);
            this.Controls.Add(this.labelXApplicationSettings);
            this.Name = "ApplicationSettings";
            this.Size = new System.Drawing.Size(454, 405);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code
    }
}

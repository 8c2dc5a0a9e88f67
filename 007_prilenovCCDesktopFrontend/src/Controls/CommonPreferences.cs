/*
 * Shows and stores the log-housekeeping settings: whether error-log and change-log entries are
 * deleted after a number of days, whether the security log is active, and whether its entries are
 * deleted after a number of days. The constructor builds the controls, wires input filtering and
 * enable/disable handlers, replaces the built-in captions with resource strings, and then loads
 * the stored values. LoadPreferences copies each stored value into a private snapshot field and
 * into its control, and HasChanged and SavePreferences compare the controls against that snapshot.
 * SavePreferences validates the day counts, writes only the differing values to the configuration
 * database with a change-log entry for each, then reloads configuration and the snapshot.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCAPI;
using prileno.vCCAPI.Helper;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Preferences;
using prileno.vCCAPI.Resources;
using static prileno.vCCAPI.Helper.ChangeLogAccessor;
using LabelX = DevComponents.DotNetBar.LabelX;

namespace prileno.vCCDesktopFrontend.Controls
{
    public class CommonPreferences : System.Windows.Forms.UserControl, IPreferencesTabPage, IPreferencesTabPageHelpTopic
    {
        private Label label2;

        private Panel panel17;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Snapshot of the last loaded day-count string for the error log. It is compared to the
        /// box text with ordinal string equality, so "7" and "07" count as different, and "07"
        /// passes validation and is stored as typed.
        /// </summary>
        private string m_DeleteErrorLogDays;

        private string m_DeleteChangeLogDays;

        private string m_DeleteSecurityLogDays;

        /// <summary>
        /// Snapshot booleans are set only by LoadPreferences and keep the loaded values until the
        /// next load, so any control edit made since then shows up in HasChanged.
        /// </summary>
        private bool m_DeleteErrorLogEntries;

        private bool m_DeleteChangeLogEntries;

        private bool m_ActivateSecurityLog;

        private bool m_DeleteSecurityLogEntries;

        private LabelX labelXConfigureLogs;

        private CheckBox checkBoxDeleteErrorLogEntires;

        private TextBox textBoxDeleteErrorLogDays;

        private Label labelProtocollDays;

        private TextBox textBoxDeleteChangeLogDays;

        private Label labelProtocollDays2;

        private TextBox textBoxDeleteSecurityLogDays;

        private Label labelProtocollDays3;

        private CheckBox checkBoxDeleteChangeLogEntires;

        private CheckBox checkBoxActivateSecurityLog;

        private TableLayoutPanel tableLayoutPanel1;

        private CheckBox checkBoxDeleteSecurityLogEntires;
        
        public CommonPreferences()
        {
            InitializeComponent();

            // All three day boxes share one key filter. It only sees typed keys, so pasted text
            // still depends on the parse check in SavePreferences.
            textBoxDeleteErrorLogDays.KeyPress += textBoxDeleteLogDays_KeyPress;
            textBoxDeleteChangeLogDays.KeyPress += textBoxDeleteLogDays_KeyPress;
            textBoxDeleteSecurityLogDays.KeyPress += textBoxDeleteLogDays_KeyPress;

            // These handlers are wired before LoadPreferences runs, so its Checked assignments
            // already fire them when a value actually changes. The activate-security checkbox is
            // wired in InitializeComponent instead.
            checkBoxDeleteErrorLogEntires.CheckedChanged += checkBoxDeleteErrorLogEntires_CheckedChanged;
            checkBoxDeleteChangeLogEntires.CheckedChanged += checkBoxDeleteChangeLogEntires_CheckedChanged;
            checkBoxDeleteSecurityLogEntires.CheckedChanged += checkBoxDeleteSecurityLogEntires_CheckedChanged;

            // Captions are set before loading, and loading comes last because it relies on every
            // handler already being attached.
            ReadResources();
            LoadPreferences();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.panel17 = new System.Windows.Forms.Panel();
            this.labelXConfigureLogs = new DevComponents.DotNetBar.LabelX();
            this.checkBoxDeleteErrorLogEntires = new System.Windows.Forms.CheckBox();
            this.textBoxDeleteErrorLogDays = new System.Windows.Forms.TextBox();
            this.labelProtocollDays = new System.Windows.Forms.Label();
            this.textBoxDeleteChangeLogDays = new System.Windows.Forms.TextBox();
            this.labelProtocollDays2 = new System.Windows.Forms.Label();
            this.textBoxDeleteSecurityLogDays = new System.Windows.Forms.TextBox();
            this.labelProtocollDays3 = new System.Windows.Forms.Label();
            this.checkBoxDeleteChangeLogEntires = new System.Windows.Forms.CheckBox();
            this.checkBoxActivateSecurityLog = new System.Windows.Forms.CheckBox();
            this.checkBoxDeleteSecurityLogEntires = new System.Windows.Forms.CheckBox();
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
            // panel17
            // 
            this.panel17.Location = new System.Drawing.Point(0, 0);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(200, 100);
            this.panel17.TabIndex = 0;
            // 
            // labelXConfigureLogs
            // 
            // 
            // 
            // 
            this.labelXConfigureLogs.BackgroundStyle.Class = "";
            this.labelXConfigureLogs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.labelXConfigureLogs, 4);
            this.labelXConfigureLogs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelXConfigureLogs.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXConfigureLogs.Location = new System.Drawing.Point(3, 3);
            this.labelXConfigureLogs.Name = "labelXConfigureLogs";
            this.labelXConfigureLogs.Size = new System.Drawing.Size(554, 29);
            this.labelXConfigureLogs.TabIndex = 0;
            this.labelXConfigureLogs.Text = "Activate logs and configure automatic deletion";
            // 
            // checkBoxDeleteErrorLogEntires
            // 
            this.checkBoxDeleteErrorLogEntires.AutoSize = true;
            this.checkBoxDeleteErrorLogEntires.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxDeleteErrorLogEntires.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxDeleteErrorLogEntires.Location = new System.Drawing.Point(13, 38);
            this.checkBoxDeleteErrorLogEntires.Name = "checkBoxDeleteErrorLogEntires";
            this.checkBoxDeleteErrorLogEntires.Size = new System.Drawing.Size(364, 21);
            this.checkBoxDeleteErrorLogEntires.TabIndex = 1;
            this.checkBoxDeleteErrorLogEntires.Text = "Protokolleinträge älter als";
            // 
            // textBoxDeleteErrorLogDays
            // 
            this.textBoxDeleteErrorLogDays.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxDeleteErrorLogDays.Location = new System.Drawing.Point(383, 38);
            this.textBoxDeleteErrorLogDays.MaxLength = 3;
            this.textBoxDeleteErrorLogDays.Name = "textBoxDeleteErrorLogDays";
            this.textBoxDeleteErrorLogDays.Size = new System.Drawing.Size(84, 20);
            this.textBoxDeleteErrorLogDays.TabIndex = 2;
            // 
            // labelProtocollDays
            // 
            this.labelProtocollDays.AutoSize = true;
            this.labelProtocollDays.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelProtocollDays.Location = new System.Drawing.Point(473, 35);
            this.labelProtocollDays.Name = "labelProtocollDays";
            this.labelProtocollDays.Size = new System.Drawing.Size(84, 27);
            this.labelProtocollDays.TabIndex = 3;
            this.labelProtocollDays.Text = "Tage löschen";
            this.labelProtocollDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxDeleteChangeLogDays
            // 
            this.textBoxDeleteChangeLogDays.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxDeleteChangeLogDays.Location = new System.Drawing.Point(383, 65);
            this.textBoxDeleteChangeLogDays.MaxLength = 3;
            this.textBoxDeleteChangeLogDays.Name = "textBoxDeleteChangeLogDays";
            this.textBoxDeleteChangeLogDays.Size = new System.Drawing.Size(84, 20);
            this.textBoxDeleteChangeLogDays.TabIndex = 5;
            // 
            // labelProtocollDays2
            // 
            this.labelProtocollDays2.AutoSize = true;
            this.labelProtocollDays2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelProtocollDays2.Location = new System.Drawing.Point(473, 62);
            this.labelProtocollDays2.Name = "labelProtocollDays2";
            this.labelProtocollDays2.Size = new System.Drawing.Size(84, 27);
            this.labelProtocollDays2.TabIndex = 6;
            this.labelProtocollDays2.Text = "Tage löschen";
            this.labelProtocollDays2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxDeleteSecurityLogDays
            // 
            this.textBoxDeleteSecurityLogDays.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxDeleteSecurityLogDays.Enabled = false;
            this.textBoxDeleteSecurityLogDays.Location = new System.Drawing.Point(383, 119);
            this.textBoxDeleteSecurityLogDays.MaxLength = 3;
            this.textBoxDeleteSecurityLogDays.Name = "textBoxDeleteSecurityLogDays";
            this.textBoxDeleteSecurityLogDays.Size = new System.Drawing.Size(84, 20);
            this.textBoxDeleteSecurityLogDays.TabIndex = 9;
            // 
            // labelProtocollDays3
            // 
            this.labelProtocollDays3.AutoSize = true;
            this.labelProtocollDays3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelProtocollDays3.Location = new System.Drawing.Point(473, 116);
            this.labelProtocollDays3.Name = "labelProtocollDays3";
            this.labelProtocollDays3.Size = new System.Drawing.Size(84, 30);
            this.labelProtocollDays3.TabIndex = 10;
            this.labelProtocollDays3.Text = "Tage löschen";
            this.labelProtocollDays3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxDeleteChangeLogEntires
            // 
            this.checkBoxDeleteChangeLogEntires.AutoSize = true;
            this.checkBoxDeleteChangeLogEntires.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxDeleteChangeLogEntires.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxDeleteChangeLogEntires.Location = new System.Drawing.Point(13, 65);
            this.checkBoxDeleteChangeLogEntires.Name = "checkBoxDeleteChangeLogEntires";
            this.checkBoxDeleteChangeLogEntires.Size = new System.Drawing.Size(364, 21);
            this.checkBoxDeleteChangeLogEntires.TabIndex = 4;
            this.checkBoxDeleteChangeLogEntires.Text = "Protokolleinträge älter als";
            // 
            // checkBoxActivateSecurityLog
            // 
            this.checkBoxActivateSecurityLog.AutoSize = true;
            this.checkBoxActivateSecurityLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxActivateSecurityLog.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxActivateSecurityLog.Location = new System.Drawing.Point(13, 92);
            this.checkBoxActivateSecurityLog.Name = "checkBoxActivateSecurityLog";
            this.checkBoxActivateSecurityLog.Size = new System.Drawing.Size(364, 21);
            this.checkBoxActivateSecurityLog.TabIndex = 7;
            this.checkBoxActivateSecurityLog.Text = "Sicherheitsprotokoll aktivieren";
            this.checkBoxActivateSecurityLog.CheckedChanged += new System.EventHandler(this.checkBoxActivateSecurityLog_CheckedChanged);
            // 
            // checkBoxDeleteSecurityLogEntires
            // 
            this.checkBoxDeleteSecurityLogEntires.AutoSize = true;
            this.checkBoxDeleteSecurityLogEntires.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxDeleteSecurityLogEntires.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxDeleteSecurityLogEntires.Location = new System.Drawing.Point(13, 119);
            this.checkBoxDeleteSecurityLogEntires.Name = "checkBoxDeleteSecurityLogEntires";
            this.checkBoxDeleteSecurityLogEntires.Size = new System.Drawing.Size(364, 24);
            this.checkBoxDeleteSecurityLogEntires.TabIndex = 8;
            this.checkBoxDeleteSecurityLogEntires.Text = "Protokolleinträge älter als";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel1.Controls.Add(this.labelProtocollDays3, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelProtocollDays2, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelProtocollDays, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBoxDeleteErrorLogDays, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBoxDeleteChangeLogDays, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.textBoxDeleteSecurityLogDays, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxDeleteErrorLogEntires, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelXConfigureLogs, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxDeleteChangeLogEntires, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxActivateSecurityLog, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxDeleteSecurityLogEntires, 1, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(560, 146);
            this.tableLayoutPanel1.TabIndex = 20;
            // 
            // CommonPreferences
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CommonPreferences";
            this.Size = new System.Drawing.Size(560, 191);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Tab caption, looked up in the resource table on every read rather than cached.
        /// </summary>
        public string Title
        {
            get { return GetResources.Res("CommonPreferences.TabPage.Title"); }
        }

        /// <summary>
        /// Constant help topic id, returned unchanged on every read.
        /// </summary>
        public int HelpTopicId
        {
            get { return 1011; }
        }

        /// <summary>
        /// Replaces the captions assigned in InitializeComponent with resource strings, so the
        /// designer texts are overwritten on every construction.
        /// </summary>
        private void ReadResources()
        {
            // Header label
            labelXConfigureLogs.Text = GetResources.Res("CommonPreferences.GroupBox.Protocol.Text");

            // Checkboxes
            checkBoxDeleteErrorLogEntires.Text = GetResources.Res("CommonPreferences.CheckBox.DeleteErrorLogDays.Text");
            checkBoxDeleteChangeLogEntires.Text = GetResources.Res("CommonPreferences.CheckBox.DeleteChangeLogDays.Text");
            checkBoxDeleteSecurityLogEntires.Text = GetResources.Res("CommonPreferences.CheckBox.DeleteSecurityLogDays.Text");
            checkBoxActivateSecurityLog.Text = GetResources.Res("CommonPreferences.CheckBox.ActivateSecurityLog.Text");

            // Labels
            labelProtocollDays.Text = GetResources.Res("CommonPreferences.Label.ProtocolDays.Text");
            // The three day labels share a single resource key, so they always show the same text.
            labelProtocollDays2.Text = GetResources.Res("CommonPreferences.Label.ProtocolDays.Text");
            labelProtocollDays3.Text = GetResources.Res("CommonPreferences.Label.ProtocolDays.Text");
        }

        /// <summary>
        /// Returns true at the first control whose value differs from its snapshot. Text is
        /// compared exactly, so clearing a box that loaded "30" counts as a change even when its
        /// checkbox is off.
        /// </summary>
        public bool HasChanged()
        {
            if (m_DeleteErrorLogDays != textBoxDeleteErrorLogDays.Text)
            {
                return true;
            }
            if (m_DeleteChangeLogDays != textBoxDeleteChangeLogDays.Text)
            {
                return true;
            }
            if (m_DeleteSecurityLogDays != textBoxDeleteSecurityLogDays.Text)
            {
                return true;
            }
            if (m_DeleteErrorLogEntries != checkBoxDeleteErrorLogEntires.Checked)
            {
                return true;
            }
            if (m_DeleteChangeLogEntries != checkBoxDeleteChangeLogEntires.Checked)
            {
                return true;
            }
            if (m_DeleteSecurityLogEntries != checkBoxDeleteSecurityLogEntires.Checked)
            {
                return true;
            }
            if (m_ActivateSecurityLog != checkBoxActivateSecurityLog.Checked)
            {
                return true;
            }
            if (m_ActivateSecurityLog != checkBoxActivateSecurityLog.Checked)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs in two phases. First every enabled day box is validated, returning false with a
        /// warning and focus on the offending box before anything is written. Only then are the
        /// changed values persisted one by one.
        /// </summary>
        public bool SavePreferences()
        {
            int value;

            // Empty text and text that int.TryParse rejects both become 0, which the range check
            // below turns into the warning.
            if (checkBoxDeleteErrorLogEntires.Checked)
            {
                // Validate textBox
                if (textBoxDeleteErrorLogDays.Text.Length == 0)
                {
                    value = 0;
                }
                else if (!int.TryParse(textBoxDeleteErrorLogDays.Text, out value))
                {
                    value = 0;
                }

                // The accepted range is 1 to 1000 inclusive, and with MaxLength 3 the box holds at
                // most 999. "0", "", "-5" or a pasted "abc" all fail here, while "365" parses to
                // 365 and passes.
                if (value < 1 || value > 1000)
                {
                    MessageBox.Show(this, GetResources.Res("CommonPreferences.Warning.ProtocolDaysNotValid.Text"),
                                    ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ProductName),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                    textBoxDeleteErrorLogDays.Focus();
                    return false;
                }
            }
            else
            {
                // A disabled rule keeps no day count. The text is emptied so that an empty string,
                // not the old number, is what gets compared and stored below.
                textBoxDeleteErrorLogDays.Text = string.Empty;
            }

            if (checkBoxDeleteChangeLogEntires.Checked)
            {
                // Validate textBox
                if (textBoxDeleteChangeLogDays.Text.Length == 0)
                {
                    value = 0;
                }
                else if (!int.TryParse(textBoxDeleteChangeLogDays.Text, out value))
                {
                    value = 0;
                }

                if (value < 1 || value > 1000)
                {
                    MessageBox.Show(this, GetResources.Res("CommonPreferences.Warning.ProtocolDaysNotValid.Text"),
                                    ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ProductName),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                    textBoxDeleteChangeLogDays.Focus();
                    return false;
                }
            }
            else
            {
                textBoxDeleteChangeLogDays.Text = string.Empty;
            }

            if (checkBoxDeleteSecurityLogEntires.Checked)
            {
                // Validate textBox
                if (textBoxDeleteSecurityLogDays.Text.Length == 0)
                {
                    value = 0;
                }
                else if (!int.TryParse(textBoxDeleteSecurityLogDays.Text, out value))
                {
                    value = 0;
                }

                if (value < 1 || value > 1000)
                {
                    MessageBox.Show(this, GetResources.Res("CommonPreferences.Warning.ProtocolDaysNotValid.Text"),
                                    ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.ProductName),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                    textBoxDeleteSecurityLogDays.Focus();
                    return false;
                }
            }
            else
            {
                textBoxDeleteSecurityLogDays.Text = string.Empty;
            }

            // Each setting is written only when it differs from its snapshot. A bool is stored
            // through ToString as "True" or "False".
            if (m_DeleteErrorLogEntries != checkBoxDeleteErrorLogEntires.Checked)
            {
                ConfigDb.SaveConfigurationValue(PreferencesTypes.CoreDeleteErrorLogEntries,
                                                checkBoxDeleteErrorLogEntires.Checked.ToString(),
                                                PreferencesPageTypes.Global);
                // The change-log detail is the old and new value joined by a pipe, so turning
                // error-log deletion on from off logs "False|True".
                ChangeLog.InsertChangeLog(TopicTypes.None, ModuleTypes.vCC, ChangeLogActions.SavePreferences,
                                          "ChangeLogActions.Preferences.SaveDeleteErrorLog",
                                          (m_DeleteErrorLogEntries + "|" +
                                            checkBoxDeleteErrorLogEntires.Checked));
            }

            // Example: the snapshot is "30" and the box is now "" after unchecking, so the empty
            // string is stored and "30|" is logged.
            if (m_DeleteErrorLogDays != textBoxDeleteErrorLogDays.Text)
            {
                ConfigDb.SaveConfigurationValue(PreferencesTypes.CoreDeleteErrorLogDays, textBoxDeleteErrorLogDays.Text,
                                                PreferencesPageTypes.Global);
                ChangeLog.InsertChangeLog(TopicTypes.None, ModuleTypes.vCC, ChangeLogActions.SavePreferences,
                                          "ChangeLogActions.Preferences.SaveDeleteErrorLogDays",
                                          (m_DeleteErrorLogDays + "|" +
                                            textBoxDeleteErrorLogDays.Text));
            }

            if (m_DeleteChangeLogEntries != checkBoxDeleteChangeLogEntires.Checked)
            {
                ConfigDb.SaveConfigurationValue(PreferencesTypes.CoreDeleteChangeLogEntries,
                                                checkBoxDeleteChangeLogEntires.Checked.ToString(),
                                                PreferencesPageTypes.Global);
                ChangeLog.InsertChangeLog(TopicTypes.None, ModuleTypes.vCC, ChangeLogActions.SavePreferences,
                                          "ChangeLogActions.Preferences.SaveDeleteChangeLog",
                                          (m_DeleteChangeLogEntries + "|" +
                                            checkBoxDeleteChangeLogEntires.Checked));
            }

            if (m_DeleteChangeLogDays != textBoxDeleteChangeLogDays.Text)
            {
                ConfigDb.SaveConfigurationValue(PreferencesTypes.CoreDeleteChangeLogDays, textBoxDeleteChangeLogDays.Text,
                                                PreferencesPageTypes.Global);
                ChangeLog.InsertChangeLog(TopicTypes.None, ModuleTypes.vCC, ChangeLogActions.SavePreferences,
                                          "ChangeLogActions.Preferences.SaveDeleteChangeLogDays",
                                          (m_DeleteChangeLogDays + "|" +
                                           textBoxDeleteChangeLogDays.Text));
            }

            if (m_ActivateSecurityLog != checkBoxActivateSecurityLog.Checked)
            {
                ConfigDb.SaveConfigurationValue(PreferencesTypes.CoreActivateSecurityLog,
                                                checkBoxActivateSecurityLog.Checked.ToString(),
                                                PreferencesPageTypes.Global);
                ChangeLog.InsertChangeLog(TopicTypes.None, ModuleTypes.vCC, ChangeLogActions.SavePreferences,
                                          "ChangeLogActions.Preferences.SaveSecurityLogActivate",
                                          (m_ActivateSecurityLog + "|" +
                                           checkBoxActivateSecurityLog.Checked));
            }

            if (m_DeleteSecurityLogEntries != checkBoxDeleteSecurityLogEntires.Checked)
            {
                ConfigDb.SaveConfigurationValue(PreferencesTypes.CoreDeleteSecurityLogEntries,
                                                checkBoxDeleteSecurityLogEntires.Checked.ToString(),
                                                PreferencesPageTypes.Global);
                ChangeLog.InsertChangeLog(TopicTypes.None, ModuleTypes.vCC, ChangeLogActions.SavePreferences,
                                          "ChangeLogActions.Preferences.SaveDeleteSecurityLog",
                                          (m_DeleteSecurityLogEntries + "|" +
                                           checkBoxDeleteSecurityLogEntires.Checked));
            }

            if (m_DeleteSecurityLogDays != textBoxDeleteSecurityLogDays.Text)
            {
                ConfigDb.SaveConfigurationValue(PreferencesTypes.CoreDeleteSecurityLogDays,
                                                textBoxDeleteSecurityLogDays.Text,
                                                PreferencesPageTypes.Global);
                ChangeLog.InsertChangeLog(TopicTypes.None, ModuleTypes.vCC, ChangeLogActions.SavePreferences,
                                          "ChangeLogActions.Preferences.SaveDeleteSecurityLogDays",
                                          (m_DeleteSecurityLogDays + "|" +
                                           textBoxDeleteSecurityLogDays.Text));
            }

            // Configuration is re-read from the database first, and the page is then reloaded from
            // it. This resets the snapshot fields and controls to the freshly read values.
            GetPreferences.LoadConfigurationFromDatabase();
            LoadPreferences();

            return true;
        }

        /// <summary>
        /// Each stored value goes into its snapshot field first and then into the control. The
        /// handler is then called directly because setting Checked to the value it already holds
        /// raises no CheckedChanged, which would leave the day box's enabled state stale.
        /// </summary>
        public bool LoadPreferences()
        {
            m_DeleteErrorLogEntries = GetPreferences.GetValueAsBoolean(PreferencesTypes.CoreDeleteErrorLogEntries, false);
            checkBoxDeleteErrorLogEntires.Checked = m_DeleteErrorLogEntries;
            m_DeleteErrorLogDays = GetPreferences.GetValueAsString(PreferencesTypes.CoreDeleteErrorLogDays, false);
            textBoxDeleteErrorLogDays.Text = m_DeleteErrorLogDays;
            checkBoxDeleteErrorLogEntires_CheckedChanged(null, null);

            m_DeleteChangeLogEntries = GetPreferences.GetValueAsBoolean(PreferencesTypes.CoreDeleteChangeLogEntries, false);
            checkBoxDeleteChangeLogEntires.Checked = m_DeleteChangeLogEntries;
            m_DeleteChangeLogDays = GetPreferences.GetValueAsString(PreferencesTypes.CoreDeleteChangeLogDays, false);
            textBoxDeleteChangeLogDays.Text = m_DeleteChangeLogDays;
            checkBoxDeleteChangeLogEntires_CheckedChanged(null, null);

            // Activation is loaded before the security delete option, so the delete handler called
            // below sees the current activation state.
            m_ActivateSecurityLog = GetPreferences.GetValueAsBoolean(PreferencesTypes.CoreActivateSecurityLog, false);
            checkBoxActivateSecurityLog.Checked = m_ActivateSecurityLog;

            m_DeleteSecurityLogEntries = GetPreferences.GetValueAsBoolean(PreferencesTypes.CoreDeleteSecurityLogEntries, false);
            checkBoxDeleteSecurityLogEntires.Checked = m_DeleteSecurityLogEntries;
            m_DeleteSecurityLogDays = GetPreferences.GetValueAsString(PreferencesTypes.CoreDeleteSecurityLogDays, false);
            textBoxDeleteSecurityLogDays.Text = m_DeleteSecurityLogDays;
            // When the security log is inactive this call returns at once, and the activation
            // handler after it does the disabling.
            checkBoxDeleteSecurityLogEntires_CheckedChanged(null, null);

            // This is called last so that the delete checkbox, day box and label end up consistent
            // with activation. Example: activation stored as false forces the delete checkbox
            // unchecked and disabled, and disables the day box and its label.
            checkBoxActivateSecurityLog_CheckedChanged(null, null);

            return true;
        }

        /// <summary>
        /// Checking enables the day box without changing its text. Unchecking clears it, so a later
        /// save stores an empty count for this log.
        /// </summary>
        private void checkBoxDeleteErrorLogEntires_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxDeleteErrorLogEntires.Checked)
            {
                textBoxDeleteErrorLogDays.Enabled = true;
            }
            else
            {
                textBoxDeleteErrorLogDays.Text = string.Empty;
                textBoxDeleteErrorLogDays.Enabled = false;
            }
        }

        private void checkBoxDeleteChangeLogEntires_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxDeleteChangeLogEntires.Checked)
            {
                textBoxDeleteChangeLogDays.Enabled = true;
            }
            else
            {
                textBoxDeleteChangeLogDays.Text = string.Empty;
                textBoxDeleteChangeLogDays.Enabled = false;
            }
        }

        private void checkBoxDeleteSecurityLogEntires_CheckedChanged(object sender, System.EventArgs e)
        {
            // While the security log is inactive the day box is left as it is, and the activation
            // handler controls its state. When that handler unchecks the delete option, the text
            // is therefore not cleared here, and the save step empties it instead.
            if (!checkBoxActivateSecurityLog.Checked)
            {
                return;
            }

            if (checkBoxDeleteSecurityLogEntires.Checked)
            {
                textBoxDeleteSecurityLogDays.Enabled = true;
            }
            else
            {
                textBoxDeleteSecurityLogDays.Text = string.Empty;
                textBoxDeleteSecurityLogDays.Enabled = false;
            }
        }

        /// <summary>
        /// Lets through characters for which char.IsNumber is true, plus control characters such as
        /// Backspace. Any other typed character is swallowed by marking the key handled. Non-ASCII
        /// numeric characters pass this filter but can fail int.TryParse, and then fail validation
        /// on save.
        /// </summary>
        private void textBoxDeleteLogDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void checkBoxActivateSecurityLog_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxActivateSecurityLog.Checked)
            {
                checkBoxDeleteSecurityLogEntires.Enabled = true;
            }
            else
            {
                // Unchecking here raises the delete checkbox's own handler, which returns early
                // because activation is already off.
                checkBoxDeleteSecurityLogEntires.Checked = false;
                checkBoxDeleteSecurityLogEntires.Enabled = false;
            }

            // After the branch above, the delete option is always unchecked when activation is
            // off. This test therefore amounts to: activation off disables the day box and its
            // label.
            if (!checkBoxActivateSecurityLog.Checked && !checkBoxDeleteSecurityLogEntires.Checked)
            {
                textBoxDeleteSecurityLogDays.Enabled = false;
                labelProtocollDays3.Enabled = false;
            }

            // Activation only re-enables the label. The day box stays as it was until the delete
            // option's handler enables or disables it.
            if (checkBoxActivateSecurityLog.Checked)
            {
                labelProtocollDays3.Enabled = true;
            }
        }
    }
}

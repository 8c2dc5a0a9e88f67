/*
 * Shows the evaluation splash dialog and reports the user's choice through DialogResult. The
 * constructor reads time-bomb data from the stored core license preference and the database date,
 * then either marks the evaluation as over or shows the days left. Continue gives OK, a successful
 * license import gives Retry, and closing gives Cancel. Buy and more-info open URLs taken from
 * resources, and beta builds disable import.
 */
namespace prileno.vCCDesktopControls.Dialogs
{
    using DevComponents.DotNetBar;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using prileno.vCCAPI.Resources;
    using prileno.vCCCommonLib.Configuration;
    using prileno.vCCCommonLib.Database;
    using prileno.vCCCommonLib.Factory.Preferences;
    using prileno.vCCCommonLib.Helper;
    using prileno.vCCCommonLib.ModuleAccess;

    public class DialogSplashEval : Form
    {
        private ButtonX buttonXContinueTesting;
        private ButtonX buttonXImportLicense;
        private ButtonX buttonXBuy;
        private LabelX labelXLeftTime;
        private LabelX labelXEvalOver;
        private PictureBox pictureBox3;
        private Button button2;
        private IContainer components = null;
        private PanelEx panelExMoreInfo;
        public PictureBox pictureBox1;

        public DialogSplashEval()
        {
            this.InitializeComponent();
            // Hidden by default and made visible only when the time-bombed license is found
            // expired.
            this.labelXEvalOver.Visible = false;

            if (prileno.vCCCommonLib.Configuration.GetXmlConfiguration.BetaBuild)
            {
                this.buttonXImportLicense.Enabled = false;
            }

            // Licenses without a time bomb skip the date check, and the label shows "??" instead
            // of a number.
            if (prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.License.IsTimeBombed)
            {
                try
                {

                    prileno.CommonLib.License.TimeBomb timeBomb = prileno.CommonLib.License.LicenseHandler.GetTimeBombInfoFromLicense(prileno.vCCCommonLib.Factory.Preferences.GetPreferences.GetValueAsString(PreferencesTypes.CoreLicense));
                    DateTime dtNow = prileno.vCCCommonLib.Database.ConfigDb.GetCurrentDBDate();

                    // Stays 0 when the license has expired, so the label then reads zero days.
                    int iLeftDays = 0;

                    // When expired, Continue is disabled, leaving import, buy or cancel as the
                    // only ways out.
                    if (prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.CheckForExpiredLicense(timeBomb, dtNow, prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.License))
                    {
                        this.buttonXContinueTesting.Enabled = false;
                        this.labelXEvalOver.Visible = true;
                        this.labelXLeftTime.Visible = false;
                    }
                    else
                    {
                        // Remaining days are ExpireDays minus whole days from install to last
                        // logon, e.g. ExpireDays 30 and a last logon 12 days after install gives
                        // 18; TimeSpan.Days truncates partial days.
                        iLeftDays = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.License.ExpireDays - (timeBomb.LastLogonDate.Subtract(timeBomb.InstallDate)).Days;
                    }

                    // If any step above throws, the empty catch skips this line and the label
                    // keeps the text set by InitializeComponent.
                    this.labelXLeftTime.Text = string.Format(prileno.vCCCommonLib.Configuration.GetResources.Res("SplashScreen_EvalTimeLeft"), iLeftDays);

                }
                catch (Exception)
                {
                }
                
            }
            else
            {
                this.labelXLeftTime.Text = string.Format(prileno.vCCCommonLib.Configuration.GetResources.Res("SplashScreen_EvalTimeLeft"), "??");                             
            }

            // Default result, so closing from the title bar or with Esc (button2 is the
            // CancelButton) reports Cancel.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Hands the string to the shell with UseShellExecute, so a URL opens in its default
        /// handler; ErrorDialog is off and any exception is swallowed, so a bad link fails
        /// silently.
        /// </summary>
        private void CallWeblink(string page)
        {
            try
            {
                Process process = new Process();
                process.StartInfo.ErrorDialog = false;
                process.StartInfo.FileName = page;
                process.StartInfo.UseShellExecute = true;
                process.StartInfo.Verb = "OPEN";
                process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                process.Start();
            }
            catch (Exception)
            {
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void panelExMoreInfo_Click(object sender, EventArgs e)
        {
            CallWeblink(prileno.vCCCommonLib.Configuration.GetResources.Res("SplashScreen.MoreInfo.vADM.Url"));
        }

        private void buttonXBuy_Click(object sender, EventArgs e)
        {
            CallWeblink( prileno.vCCCommonLib.Configuration.GetResources.Res("Menu.OrderLicense.vADM.Url"));
        }

        private void buttonXImportLicense_Click(object sender, EventArgs e)
        {
            // open license file
            OpenFileDialog fileSelect = new OpenFileDialog();
            fileSelect.Title = prileno.vCCCommonLib.Configuration.GetResources.Res("DialogDatabaseManager.ChooseLicenseFile.Header.Text");
            fileSelect.Filter = prileno.vCCCommonLib.Configuration.GetResources.ResX("DialogInfoAbout.ImportLicense.FileFilter");
            fileSelect.FileName = string.Empty;
            fileSelect.InitialDirectory = System.IO.Directory.GetCurrentDirectory();
            fileSelect.RestoreDirectory = true;

            if (fileSelect.ShowDialog() == DialogResult.OK)
            {
                // Guards against an OK result that carries no file name.
                if (!fileSelect.FileName.Equals(string.Empty))
                {
                    if (LicenseHelper.ImportNewLicenseFromFile(fileSelect.FileName, true))
                    {
                        MessageBox.Show(this, prileno.vCCCommonLib.Configuration.GetResources.Res("DialogInfoAbout.RestartApp.Text")
                                   , prileno.vCCAPI.Resources.ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxInformationTitle)
                                   , MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        // Retry separates a successful import from OK and Cancel; on a failed
                        // import the dialog stays open.
                        DialogResult = DialogResult.Retry;
                        this.Close();
                    }
                }

            }
        }

        private void buttonXContinueTesting_Click(object sender, EventArgs e)
        {
            // license is ok --> continue testing
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Disposes the designer component container before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, mostly from the form's resource file via ApplyResources;
        /// BeginInit/EndInit on the picture boxes and SuspendLayout/ResumeLayout(false) batch the
        /// setup so no layout runs until all controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DialogSplashEval));
            this.pictureBox1 = new PictureBox();
            this.button2 = new Button();
            this.panelExMoreInfo = new PanelEx();
            this.buttonXContinueTesting = new ButtonX();
            this.buttonXImportLicense = new ButtonX();
            this.buttonXBuy = new ButtonX();
            this.labelXLeftTime = new LabelX();
            this.labelXEvalOver = new LabelX();
            this.pictureBox3 = new PictureBox();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            ((ISupportInitialize)this.pictureBox3).BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.button2.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.panelExMoreInfo.CanvasColor = SystemColors.Control;
            this.panelExMoreInfo.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.panelExMoreInfo.Cursor = Cursors.Hand;
            resources.ApplyResources(this.panelExMoreInfo, "panelExMoreInfo");
            this.panelExMoreInfo.MarkupUsesStyleAlignment = true;
            this.panelExMoreInfo.Name = "panelExMoreInfo";
            this.panelExMoreInfo.Style.Alignment = StringAlignment.Center;
            this.panelExMoreInfo.Style.BackColor1.Color = Color.Gray;
            this.panelExMoreInfo.Style.BackColor2.Color = Color.FromArgb(0x67, 0x6d, 0x72);
            this.panelExMoreInfo.Style.Border = eBorderType.SingleLine;
            this.panelExMoreInfo.Style.BorderColor.ColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.panelExMoreInfo.Style.ForeColor.Color = Color.WhiteSmoke;
            this.panelExMoreInfo.Style.GradientAngle = 90;
            this.panelExMoreInfo.Click += new EventHandler(this.panelExMoreInfo_Click);
            this.buttonXContinueTesting.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXContinueTesting.CustomColorName = "BlueButton";
            resources.ApplyResources(this.buttonXContinueTesting, "buttonXContinueTesting");
            this.buttonXContinueTesting.Name = "buttonXContinueTesting";
            this.buttonXContinueTesting.Click += new EventHandler(this.buttonXContinueTesting_Click);
            this.buttonXImportLicense.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXImportLicense.CustomColorName = "BlueButton";
            resources.ApplyResources(this.buttonXImportLicense, "buttonXImportLicense");
            this.buttonXImportLicense.Name = "buttonXImportLicense";
            this.buttonXImportLicense.Click += new EventHandler(this.buttonXImportLicense_Click);
            this.buttonXBuy.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXBuy.CustomColorName = "BlueButton";
            resources.ApplyResources(this.buttonXBuy, "buttonXBuy");
            this.buttonXBuy.Name = "buttonXBuy";
            this.buttonXBuy.Click += new EventHandler(this.buttonXBuy_Click);
            this.labelXLeftTime.BackgroundStyle.Class = "";
            this.labelXLeftTime.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.labelXLeftTime, "labelXLeftTime");
            this.labelXLeftTime.Name = "labelXLeftTime";
            this.labelXEvalOver.BackgroundStyle.Class = "";
            this.labelXEvalOver.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.labelXEvalOver, "labelXEvalOver");
            this.labelXEvalOver.ForeColor = Color.Crimson;
            this.labelXEvalOver.Name = "labelXEvalOver";
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.CancelButton = this.button2;
            base.Controls.Add(this.pictureBox3);
            base.Controls.Add(this.labelXEvalOver);
            base.Controls.Add(this.labelXLeftTime);
            base.Controls.Add(this.buttonXContinueTesting);
            base.Controls.Add(this.buttonXImportLicense);
            base.Controls.Add(this.buttonXBuy);
            base.Controls.Add(this.panelExMoreInfo);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.button2);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "DialogSplashEval";
            ((ISupportInitialize)this.pictureBox1).EndInit();
            ((ISupportInitialize)this.pictureBox3).EndInit();
            base.ResumeLayout(false);
        }
    }
}

/*
 * Shows a modal evaluation splash screen with the days left in the trial and buttons to continue,
 * buy, register as freeware or import a license file. The constructor fills the localized texts
 * and, for a time-bombed license, checks it against the database date to either lock the Continue
 * button or compute the remaining days. The caller reads the outcome from StartDialog: OK from
 * Continue, Retry after a successful license import, Cancel otherwise.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using prileno.CommonLib.Helper;
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.jalraLiaCommonLib;
using prileno.jalraLiaControls.Properties;

namespace prileno.jalraLiaControls.Dialogs
{
    public class DialogSplashEval : DevComponents.DotNetBar.Office2007Form
    {
        private System.ComponentModel.IContainer components;
        private PictureBox pictureBox3;
        private OpenFileDialog openFileDialog1;
        private Button buttonOK;
        private Button buttonCancel;
        private DevComponents.DotNetBar.ButtonX buttonXBuy;
        private DevComponents.DotNetBar.ButtonX buttonXImportLicense;
        private DevComponents.DotNetBar.ButtonX buttonXRegisterFreeware;
        private DevComponents.DotNetBar.ButtonX buttonXContinue;
        private DevComponents.DotNetBar.PanelEx panelExMoreInfo;
        private DevComponents.DotNetBar.LabelX labelXEvalOver;
        private DevComponents.DotNetBar.LabelX labelXInfoText;
        private DevComponents.DotNetBar.LabelX labelXLeftTime;
        private PictureBox pictureBox1;

        public DialogSplashEval()
        {
            InitializeComponent();
            labelXEvalOver.Visible = false;
            CustomButtonStyles.SetGreenButtonStyle();
            buttonXContinue.Text = Resources.SplashScreen_Button_Start;
            buttonXImportLicense.Text = Resources.SplashScreen_Button_ImportLicense;
            buttonXRegisterFreeware.Text = Resources.SplashScreen_Button_RegisterFreeware;
            buttonXBuy.Text = Resources.SplashScreen_Button_BuyFullVersion;
            panelExMoreInfo.Text = string.Concat(Resources.SplashScreen_Panel_MoreInfo.Replace("www.", "<b>www."), "</b>");
            labelXInfoText.Text = Resources.SplashScreen_EvalInfo;
            // Beta builds cannot import a license, so that button is disabled.
            if (prileno.vCCCommonLib.Configuration.GetXmlConfiguration.BetaBuild)
                buttonXImportLicense.Enabled = false;
            if (prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.License.IsTimeBombed)
            {
                // Any exception from reading the license, the database date or the expiry check is
                // swallowed, leaving the time label with its designer text.
                try
                {
                    prileno.CommonLib.License.TimeBomb timeBombInfoFromLicense = prileno.CommonLib.License.LicenseHandler.GetTimeBombInfoFromLicense(GetPreferences.GetValueAsString(PreferencesTypes.CoreLicense));
                    DateTime dbLocalTime = ConfigDb.GetCurrentDBDate();
                    // Stays 0 on the expired path, where the time label is hidden anyway.
                    int num = 0;
                    if (prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.CheckForExpiredLicense(timeBombInfoFromLicense, dbLocalTime, prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.License))
                    {
                        buttonXContinue.Enabled = false;
                        labelXEvalOver.Visible = true;
                        labelXLeftTime.Visible = false;
                    }
                    else
                        num = prileno.vCCCommonLib.ModuleAccess.ModuleAccessor.License.ExpireDays - Convert.ToInt32((timeBombInfoFromLicense.LastLogonDate - timeBombInfoFromLicense.InstallDate).Days);
                    // Example: ExpireDays 30 with the last logon 10 days after install gives num
                    // 20, shown as the days left.
                    labelXLeftTime.Text = string.Format(Resources.SplashScreen_EvalTimeLeft, (object)num);
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // Licenses without a time bomb have no day count, so "??" is shown instead.
                labelXLeftTime.Text = string.Format(Resources.SplashScreen_EvalTimeLeft, (object)"??");
            }
            // Cancel is the default, so closing without Continue or a successful import reports
            // Cancel.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Returns the result set by the handlers below or by the accept and cancel buttons.
        /// </summary>
        public DialogResult StartDialog()
        {
            return ShowDialog();
        }

        private void buttonXBuy_Click(object sender, EventArgs e)
        {
            prileno.CommonLib.Helper.StartProcess.StartUrlProcess(prileno.vCCCommonLib.Configuration.GetResources.Res("Menu.OrderLicense.jalraLia.Url"));
        }

        private void buttonXContinue_Click(object sender, EventArgs e)
        {
            // OK is the only result that lets the caller proceed normally; this button is disabled
            // once the evaluation has expired.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonXImportLicense_Click(object sender, EventArgs e)
        {
            openFileDialog1.Title = prileno.vCCCommonLib.Configuration.GetResources.Res("DialogDatabaseManager.ChooseLicenseFile.Header.Text");
            openFileDialog1.Filter = prileno.vCCCommonLib.Configuration.GetResources.ResX("DialogInfoAbout.ImportLicense.FileFilter");
            openFileDialog1.FileName = string.Empty;
            openFileDialog1.InitialDirectory = System.IO.Directory.GetCurrentDirectory();
            openFileDialog1.RestoreDirectory = true;
            // Stops without changing the result if the file dialog is dismissed, no file is
            // chosen, or the import reports failure.
            if (openFileDialog1.ShowDialog() != DialogResult.OK || openFileDialog1.FileName.Equals(string.Empty) || (!prileno.vCCCommonLib.Helper.LicenseHelper.ImportNewLicenseFromFile(openFileDialog1.FileName, true)))
                return;
            prileno.jalraLiaCommonLib.MessageHandler.ShowMessage(prileno.vCCCommonLib.Configuration.GetResources.Res("DialogInfoAbout.RestartApp.Text"), MessageTypes.Information);
            // Retry tells the caller a new license was imported and a restart message was already
            // shown.
            DialogResult = DialogResult.Retry;
            Close();
        }

        private void buttonXRegisterFreeware_Click(object sender, EventArgs e)
        {
            prileno.CommonLib.Helper.StartProcess.StartUrlProcess(Resources.SplashFreewareReg);
        }

        private void panelExMoreInfo_Click(object sender, EventArgs e)
        {
            prileno.CommonLib.Helper.StartProcess.StartUrlProcess(Resources.SplashvRDUrl);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hidden buttonOK and buttonCancel are the AcceptButton and CancelButton, so Enter and Esc
        /// close the form with their OK and Cancel results.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(DialogSplashEval));
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonXBuy = new DevComponents.DotNetBar.ButtonX();
            this.buttonXImportLicense = new DevComponents.DotNetBar.ButtonX();
            this.buttonXRegisterFreeware = new DevComponents.DotNetBar.ButtonX();
            this.buttonXContinue = new DevComponents.DotNetBar.ButtonX();
            this.panelExMoreInfo = new DevComponents.DotNetBar.PanelEx();
            this.labelXEvalOver = new DevComponents.DotNetBar.LabelX();
            this.labelXInfoText = new DevComponents.DotNetBar.LabelX();
            this.labelXLeftTime = new DevComponents.DotNetBar.LabelX();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            componentResourceManager.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            this.openFileDialog1.FileName = "openFileDialog1";
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            componentResourceManager.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabStop = false;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            componentResourceManager.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabStop = false;
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonXBuy.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXBuy.CustomColorName = "BlueButton";
            componentResourceManager.ApplyResources(this.buttonXBuy, "buttonXBuy");
            this.buttonXBuy.Name = "buttonXBuy";
            this.buttonXBuy.Click += new System.EventHandler(this.buttonXBuy_Click);
            this.buttonXImportLicense.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXImportLicense.CustomColorName = "BlueButton";
            componentResourceManager.ApplyResources(this.buttonXImportLicense, "buttonXImportLicense");
            this.buttonXImportLicense.Name = "buttonXImportLicense";
            this.buttonXImportLicense.Click += new System.EventHandler(this.buttonXImportLicense_Click);
            this.buttonXRegisterFreeware.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXRegisterFreeware.CustomColorName = "BlueButton";
            componentResourceManager.ApplyResources(this.buttonXRegisterFreeware, "buttonXRegisterFreeware");
            this.buttonXRegisterFreeware.Name = "buttonXRegisterFreeware";
            this.buttonXRegisterFreeware.Click += new System.EventHandler(this.buttonXRegisterFreeware_Click);
            this.buttonXContinue.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXContinue.CustomColorName = "GreenButton";
            componentResourceManager.ApplyResources(this.buttonXContinue, "buttonXContinue");
            this.buttonXContinue.Name = "buttonXContinue";
            this.buttonXContinue.Click += new System.EventHandler(this.buttonXContinue_Click);
            this.panelExMoreInfo.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExMoreInfo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelExMoreInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            componentResourceManager.ApplyResources(this.panelExMoreInfo, "panelExMoreInfo");
            this.panelExMoreInfo.MarkupUsesStyleAlignment = true;
            this.panelExMoreInfo.Name = "panelExMoreInfo";
            this.panelExMoreInfo.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExMoreInfo.Style.BackColor1.Color = System.Drawing.Color.Gray;
            this.panelExMoreInfo.Style.BackColor2.Color = System.Drawing.Color.FromArgb(103, 109, 114);
            this.panelExMoreInfo.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelExMoreInfo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExMoreInfo.Style.ForeColor.Color = System.Drawing.Color.WhiteSmoke;
            this.panelExMoreInfo.Style.GradientAngle = 90;
            this.panelExMoreInfo.Click += new System.EventHandler(this.panelExMoreInfo_Click);
            this.labelXEvalOver.BackgroundStyle.Class = "";
            this.labelXEvalOver.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            componentResourceManager.ApplyResources(this.labelXEvalOver, "labelXEvalOver");
            this.labelXEvalOver.ForeColor = System.Drawing.Color.Crimson;
            this.labelXEvalOver.Name = "labelXEvalOver";
            this.labelXInfoText.BackgroundStyle.Class = "";
            this.labelXInfoText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            componentResourceManager.ApplyResources(this.labelXInfoText, "labelXInfoText");
            this.labelXInfoText.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelXInfoText.Name = "labelXInfoText";
            this.labelXInfoText.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelXInfoText.WordWrap = true;
            this.labelXLeftTime.BackgroundStyle.Class = "";
            this.labelXLeftTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            componentResourceManager.ApplyResources(this.labelXLeftTime, "labelXLeftTime");
            this.labelXLeftTime.Name = "labelXLeftTime";
            componentResourceManager.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.buttonCancel;
            componentResourceManager.ApplyResources(this, "$this");
            this.Controls.Add((System.Windows.Forms.Control)this.pictureBox1);
            this.Controls.Add((System.Windows.Forms.Control)this.labelXLeftTime);
            this.Controls.Add((System.Windows.Forms.Control)this.labelXInfoText);
            this.Controls.Add((System.Windows.Forms.Control)this.labelXEvalOver);
            this.Controls.Add((System.Windows.Forms.Control)this.panelExMoreInfo);
            this.Controls.Add((System.Windows.Forms.Control)this.buttonXContinue);
            this.Controls.Add((System.Windows.Forms.Control)this.buttonXRegisterFreeware);
            this.Controls.Add((System.Windows.Forms.Control)this.buttonXImportLicense);
            this.Controls.Add((System.Windows.Forms.Control)this.buttonXBuy);
            this.Controls.Add((System.Windows.Forms.Control)this.pictureBox3);
            this.Controls.Add((System.Windows.Forms.Control)this.buttonOK);
            this.Controls.Add((System.Windows.Forms.Control)this.buttonCancel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogSplashEval";
            this.ShowIcon = false;
            this.TitleText = "Info";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

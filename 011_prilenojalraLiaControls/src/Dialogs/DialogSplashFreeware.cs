/*
 * Shows a modal splash window for the freeware edition and reports the user's choice to the caller
 * through its DialogResult. The constructor defaults the result to Cancel and fills the button and
 * info texts from resources; StartDialog then shows the form modally and returns the result. Start
 * Now closes with OK, and a successful license import closes with Retry after telling the user to
 * restart. The forum, purchase and more-info controls only open URLs and leave the dialog open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using prileno.CommonLib.Helper;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Helper;
using prileno.jalraLiaCommonLib;
using prileno.jalraLiaControls.Properties;

namespace prileno.jalraLiaControls.Dialogs
{
    public class DialogSplashFreeware : Office2007Form
    {
        private IContainer components;

        private PictureBox pictureBox3;

        private OpenFileDialog openFileDialog1;

        private Button buttonCancel;

        private Button buttonOK;

        private ButtonX buttonXBuyFullVersion;

        private ButtonX buttonXStartNow;

        private ButtonX buttonXSupportForum;

        private ButtonX buttonXImportLicense;

        private PanelEx panelExMoreInfo;

        private LabelX labelXInfoText;

        public DialogSplashFreeware()
        {
            InitializeComponent();
            // Set before showing so that closing the window any other way reports Cancel unless a
            // handler sets a different result.
            base.DialogResult = DialogResult.Cancel;
            CustomButtonStyles.SetGreenButtonStyle();
            buttonXStartNow.Text = Resources.SplashScreen_Button_StartNow;
            buttonXImportLicense.Text = Resources.SplashScreen_Button_ImportLicense;
            buttonXSupportForum.Text = Resources.SplashScreen_Button_SupportForum;
            buttonXBuyFullVersion.Text = Resources.SplashScreen_Button_BuyFullVersion;
            panelExMoreInfo.Text = Resources.SplashScreen_Panel_MoreInfo.Replace("www.", "<b>www.") + "</b>";
            labelXInfoText.Text = Resources.SplashScreen_FreewareInfo;
        }

        public DialogResult StartDialog()
        {
            return ShowDialog();
        }

        private void buttonXBuyFullVersion_Click(object sender, EventArgs e)
        {
            StartProcess.StartUrlProcess(prileno.vCCCommonLib.Configuration.GetResources.Res("Menu.OrderLicense.jalraLia.Url"));
        }

        private void buttonXImportLicense_Click(object sender, EventArgs e)
        {
            openFileDialog1.Title = prileno.vCCCommonLib.Configuration.GetResources.Res("DialogDatabaseManager.ChooseLicenseFile.Header.Text");
            openFileDialog1.Filter = prileno.vCCCommonLib.Configuration.GetResources.ResX("DialogInfoAbout.ImportLicense.FileFilter");
            openFileDialog1.FileName = string.Empty;
            openFileDialog1.InitialDirectory = Directory.GetCurrentDirectory();
            openFileDialog1.RestoreDirectory = true;
            // The checks short-circuit, so the import runs only for a confirmed, non-empty file
            // name. If any check fails, the dialog stays open and shows no message.
            if (openFileDialog1.ShowDialog() == DialogResult.OK && !openFileDialog1.FileName.Equals(string.Empty) && prileno.vCCCommonLib.Helper.LicenseHelper.ImportNewLicenseFromFile(openFileDialog1.FileName, true))
            {
                MessageHandler.ShowMessage(prileno.vCCCommonLib.Configuration.GetResources.Res("DialogInfoAbout.RestartApp.Text"), MessageTypes.Information);
                // Retry lets the caller tell a license import apart from Start Now, which returns
                // OK.
                base.DialogResult = DialogResult.Retry;
                Close();
            }
        }

        private void buttonXSupportForum_Click(object sender, EventArgs e)
        {
            StartProcess.StartUrlProcess(Resources.SplashPostUrl_FreewareSupport);
        }

        private void buttonXStartNow_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
            Close();
        }

        private void panelExMoreInfo_Click(object sender, EventArgs e)
        {
            StartProcess.StartUrlProcess(Resources.SplashvRDUrl);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// buttonOK and buttonCancel are the accept and cancel buttons, so Enter closes the form
        /// with OK and Escape closes it with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(DialogSplashFreeware));
            pictureBox3 = new PictureBox();
            openFileDialog1 = new OpenFileDialog();
            buttonCancel = new Button();
            buttonOK = new Button();
            buttonXBuyFullVersion = new ButtonX();
            buttonXStartNow = new ButtonX();
            buttonXSupportForum = new ButtonX();
            buttonXImportLicense = new ButtonX();
            panelExMoreInfo = new PanelEx();
            labelXInfoText = new LabelX();
            ((ISupportInitialize)pictureBox3).BeginInit();
            SuspendLayout();
            componentResourceManager.ApplyResources(pictureBox3, "pictureBox3");
            pictureBox3.Name = "pictureBox3";
            pictureBox3.TabStop = false;
            openFileDialog1.FileName = "openFileDialog1";
            componentResourceManager.ApplyResources(openFileDialog1, "openFileDialog1");
            componentResourceManager.ApplyResources(buttonCancel, "buttonCancel");
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabStop = false;
            buttonCancel.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(buttonOK, "buttonOK");
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Name = "buttonOK";
            buttonOK.TabStop = false;
            buttonOK.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(buttonXBuyFullVersion, "buttonXBuyFullVersion");
            ((Control)(object)buttonXBuyFullVersion).AccessibleRole = AccessibleRole.PushButton;
            buttonXBuyFullVersion.CallBasePaintBackground = true;
            buttonXBuyFullVersion.CustomColorName = "GreenButton";
            ((Control)(object)buttonXBuyFullVersion).Name = "buttonXBuyFullVersion";
            ((Control)(object)buttonXBuyFullVersion).Click += new EventHandler(buttonXBuyFullVersion_Click);
            componentResourceManager.ApplyResources(buttonXStartNow, "buttonXStartNow");
            ((Control)(object)buttonXStartNow).AccessibleRole = AccessibleRole.PushButton;
            buttonXStartNow.CallBasePaintBackground = true;
            buttonXStartNow.CustomColorName = "BlueButton";
            ((Control)(object)buttonXStartNow).Name = "buttonXStartNow";
            ((Control)(object)buttonXStartNow).Click += new EventHandler(buttonXStartNow_Click);
            componentResourceManager.ApplyResources(buttonXSupportForum, "buttonXSupportForum");
            ((Control)(object)buttonXSupportForum).AccessibleRole = AccessibleRole.PushButton;
            buttonXSupportForum.CallBasePaintBackground = true;
            buttonXSupportForum.CustomColorName = "BlueButton";
            ((Control)(object)buttonXSupportForum).Name = "buttonXSupportForum";
            ((Control)(object)buttonXSupportForum).Click += new EventHandler(buttonXSupportForum_Click);
            componentResourceManager.ApplyResources(buttonXImportLicense, "buttonXImportLicense");
            ((Control)(object)buttonXImportLicense).AccessibleRole = AccessibleRole.PushButton;
            buttonXImportLicense.CallBasePaintBackground = true;
            buttonXImportLicense.CustomColorName = "BlueButton";
            ((Control)(object)buttonXImportLicense).Name = "buttonXImportLicense";
            ((Control)(object)buttonXImportLicense).Click += new EventHandler(buttonXImportLicense_Click);
            componentResourceManager.ApplyResources(panelExMoreInfo, "panelExMoreInfo");
            panelExMoreInfo.CanvasColor = SystemColors.Control;
            panelExMoreInfo.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            panelExMoreInfo.Cursor = Cursors.Hand;
            panelExMoreInfo.MarkupUsesStyleAlignment = true;
            ((Control)(object)panelExMoreInfo).Name = "panelExMoreInfo";
            panelExMoreInfo.Style.Alignment = StringAlignment.Center;
            panelExMoreInfo.Style.BackColor1.Color = Color.Gray;
            panelExMoreInfo.Style.BackColor2.Color = Color.FromArgb(103, 109, 114);
            panelExMoreInfo.Style.Border = eBorderType.SingleLine;
            panelExMoreInfo.Style.BorderColor.ColorSchemePart = eColorSchemePart.BarDockedBorder;
            panelExMoreInfo.Style.ForeColor.Color = Color.WhiteSmoke;
            panelExMoreInfo.Style.GradientAngle = 90;
            panelExMoreInfo.Click += panelExMoreInfo_Click;
            componentResourceManager.ApplyResources(labelXInfoText, "labelXInfoText");
            ((BaseItemControl)(object)labelXInfoText).BackgroundStyle.Class = "";
            ((BaseItemControl)(object)labelXInfoText).BackgroundStyle.CornerType = eCornerType.Square;
            ((Control)(object)labelXInfoText).ForeColor = SystemColors.ControlDark;
            ((Control)(object)labelXInfoText).Name = "labelXInfoText";
            labelXInfoText.TextLineAlignment = StringAlignment.Near;
            labelXInfoText.WordWrap = true;
            base.AcceptButton = buttonOK;
            componentResourceManager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            base.CancelButton = buttonCancel;
            base.Controls.Add((Control)(object)labelXInfoText);
            base.Controls.Add((Control)(object)panelExMoreInfo);
            base.Controls.Add((Control)(object)buttonXBuyFullVersion);
            base.Controls.Add((Control)(object)buttonXStartNow);
            base.Controls.Add((Control)(object)buttonXSupportForum);
            base.Controls.Add((Control)(object)buttonXImportLicense);
            base.Controls.Add(pictureBox3);
            base.Controls.Add(buttonOK);
            base.Controls.Add(buttonCancel);
            DoubleBuffered = true;
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "DialogSplashFreeware";
            base.ShowIcon = false;
            base.TitleText = "Info";
            ((ISupportInitialize)pictureBox3).EndInit();
            ResumeLayout(false);
        }
    }
}

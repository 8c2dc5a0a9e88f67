/*
 * Shows a confirmation after a screenshot or video has been saved, with the saved path as a
 * clickable link and OK-button drop-down actions to open the file, open its folder or copy the
 * image or path to the clipboard. Every action ends in SaveAndOk, which stores the "don't show
 * again" choice in the profile and closes with OK. For a video, the caller sets IsVideo and then
 * Recorder. The recorder's status and progress events swap the form between a processing view and
 * a finished view, and FormClosing refuses to close until the recorder is Idle, Done or Error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using prileno.CommonLib.Helper;
using prileno.vCCAPI.Modules;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.jalraLiaCommonLib;
using prileno.jalraLiaCommonLib.Helper;
using prileno.jalraLiaControls.Properties;

namespace prileno.jalraLiaControls.Dialogs
{
    public class ScreenshotVideoSaveDialog : Form
    {
        private IContainer components;
        private DevComponents.DotNetBar.PanelEx panelExTop;
        private DevComponents.DotNetBar.ButtonX buttonXOk;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXDontShowThisAgain;
        private DevComponents.DotNetBar.Controls.ReflectionImage reflectionImageCam;
        private DevComponents.DotNetBar.LabelX labelXTheScreenshotHasBeenSaved;
        private DevComponents.DotNetBar.LabelX labelXScreenshotPath;
        private DevComponents.DotNetBar.ButtonItem buttonItemOpenScreenshot;
        private DevComponents.DotNetBar.ButtonItem buttonItemOpenFolder;
        private DevComponents.DotNetBar.ButtonItem buttonItemCopyScreenshot;
        private DevComponents.DotNetBar.ButtonItem buttonItemCopyScreenshotPath;
        private PictureBox pictureBoxLoading;
        private DevComponents.DotNetBar.LabelX labelXVideoProcessing;
        private DevComponents.DotNetBar.LabelX labelXPercentage;
        private string m_screenshotVideoPath;
        /// <summary>
        /// Used only by the copy-image action, which video mode removes from the drop-down.
        /// </summary>
        private Image m_screenshotImage;
        private bool m_isVideo;
        /// <summary>
        /// Set through the Recorder property, which also subscribes this form to its StatusChanged
        /// and ProgressChanged events.
        /// </summary>
        private ScreenRecorder m_recorder;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The processing label sits at the same spot as the "has been saved"
        /// label, and the percentage label and loading picture start hidden; Recorder_StatusChanged
        /// switches between them. The OK button's designer result is Cancel, but its Click handler
        /// replaces that with OK through SaveAndOk.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ScreenshotVideoSaveDialog));
            this.panelExTop = new DevComponents.DotNetBar.PanelEx();
            this.reflectionImageCam = new DevComponents.DotNetBar.Controls.ReflectionImage();
            this.labelXScreenshotPath = new DevComponents.DotNetBar.LabelX();
            this.labelXTheScreenshotHasBeenSaved = new DevComponents.DotNetBar.LabelX();
            this.labelXVideoProcessing = new DevComponents.DotNetBar.LabelX();
            this.buttonXOk = new DevComponents.DotNetBar.ButtonX();
            this.buttonItemOpenScreenshot = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemOpenFolder = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemCopyScreenshot = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemCopyScreenshotPath = new DevComponents.DotNetBar.ButtonItem();
            this.checkBoxXDontShowThisAgain = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pictureBoxLoading = new System.Windows.Forms.PictureBox();
            this.labelXPercentage = new DevComponents.DotNetBar.LabelX();
            this.panelExTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).BeginInit();
            this.SuspendLayout();
            // panelExTop
            this.panelExTop.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelExTop.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExTop.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.panelExTop.Controls.Add(this.reflectionImageCam);
            this.panelExTop.Controls.Add(this.labelXScreenshotPath);
            this.panelExTop.Controls.Add(this.labelXTheScreenshotHasBeenSaved);
            this.panelExTop.Controls.Add(this.labelXVideoProcessing);
            this.panelExTop.Location = new System.Drawing.Point(0, 0);
            this.panelExTop.Name = "panelExTop";
            this.panelExTop.Size = new System.Drawing.Size(416, 114);
            this.panelExTop.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExTop.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelExTop.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelExTop.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelExTop.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExTop.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExTop.Style.GradientAngle = 90;
            this.panelExTop.TabIndex = 0;
            // reflectionImageCam
            this.reflectionImageCam.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.reflectionImageCam.BackgroundStyle.Class = "";
            this.reflectionImageCam.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.reflectionImageCam.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.reflectionImageCam.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("reflectionImageCam.Image")));
            this.reflectionImageCam.Location = new System.Drawing.Point(12, 12);
            this.reflectionImageCam.Name = "reflectionImageCam";
            this.reflectionImageCam.Size = new System.Drawing.Size(78, 91);
            this.reflectionImageCam.TabIndex = 1;
            // labelXScreenshotPath
            this.labelXScreenshotPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelXScreenshotPath.BackgroundStyle.Class = "";
            this.labelXScreenshotPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXScreenshotPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXScreenshotPath.Location = new System.Drawing.Point(105, 48);
            this.labelXScreenshotPath.Name = "labelXScreenshotPath";
            this.labelXScreenshotPath.Size = new System.Drawing.Size(299, 55);
            this.labelXScreenshotPath.TabIndex = 0;
            this.labelXScreenshotPath.Text = componentResourceManager.GetString("labelXScreenshotPath.Text");
            this.labelXScreenshotPath.WordWrap = true;
            this.labelXScreenshotPath.Click += new System.EventHandler(this.labelXScreenshotPath_Click);
            // labelXTheScreenshotHasBeenSaved
            this.labelXTheScreenshotHasBeenSaved.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelXTheScreenshotHasBeenSaved.BackgroundStyle.Class = "";
            this.labelXTheScreenshotHasBeenSaved.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXTheScreenshotHasBeenSaved.Location = new System.Drawing.Point(105, 10);
            this.labelXTheScreenshotHasBeenSaved.Name = "labelXTheScreenshotHasBeenSaved";
            this.labelXTheScreenshotHasBeenSaved.Size = new System.Drawing.Size(299, 32);
            this.labelXTheScreenshotHasBeenSaved.TabIndex = 0;
            this.labelXTheScreenshotHasBeenSaved.Text = "The screenshot has been saved to the following location:";
            this.labelXTheScreenshotHasBeenSaved.WordWrap = true;
            // labelXVideoProcessing
            this.labelXVideoProcessing.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelXVideoProcessing.BackgroundStyle.Class = "";
            this.labelXVideoProcessing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXVideoProcessing.Location = new System.Drawing.Point(105, 10);
            this.labelXVideoProcessing.Name = "labelXVideoProcessing";
            this.labelXVideoProcessing.Size = new System.Drawing.Size(299, 93);
            this.labelXVideoProcessing.TabIndex = 2;
            this.labelXVideoProcessing.Text = "labelX1";
            this.labelXVideoProcessing.Visible = false;
            this.labelXVideoProcessing.WordWrap = true;
            // buttonXOk
            this.buttonXOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonXOk.CallBasePaintBackground = true;
            this.buttonXOk.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonXOk.Location = new System.Drawing.Point(323, 128);
            this.buttonXOk.Name = "buttonXOk";
            this.buttonXOk.Size = new System.Drawing.Size(81, 23);
            this.buttonXOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.buttonXOk.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemOpenScreenshot,
            this.buttonItemOpenFolder,
            this.buttonItemCopyScreenshot,
            this.buttonItemCopyScreenshotPath});
            this.buttonXOk.TabIndex = 1;
            this.buttonXOk.Text = "OK";
            this.buttonXOk.Click += new System.EventHandler(this.buttonXOk_Click);
            // buttonItemOpenScreenshot
            this.buttonItemOpenScreenshot.Name = "buttonItemOpenScreenshot";
            this.buttonItemOpenScreenshot.Text = "Open Screenshot";
            this.buttonItemOpenScreenshot.Click += new System.EventHandler(this.buttonItemOpenScreenshot_Click);
            // buttonItemOpenFolder
            this.buttonItemOpenFolder.Name = "buttonItemOpenFolder";
            this.buttonItemOpenFolder.Text = "Open Folder";
            this.buttonItemOpenFolder.Click += new System.EventHandler(this.buttonItemOpenFolder_Click);
            // buttonItemCopyScreenshot
            this.buttonItemCopyScreenshot.Name = "buttonItemCopyScreenshot";
            this.buttonItemCopyScreenshot.Text = "Copy screenshot to clipboard";
            this.buttonItemCopyScreenshot.Click += new System.EventHandler(this.buttonItemCopyScreenshot_Click);
            // buttonItemCopyScreenshotPath
            this.buttonItemCopyScreenshotPath.Name = "buttonItemCopyScreenshotPath";
            this.buttonItemCopyScreenshotPath.Text = "Copy screenshot path to clipboard";
            this.buttonItemCopyScreenshotPath.Click += new System.EventHandler(this.buttonItemCopyScreenshotPath_Click);
            // checkBoxXDontShowThisAgain
            this.checkBoxXDontShowThisAgain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxXDontShowThisAgain.BackgroundStyle.Class = "";
            this.checkBoxXDontShowThisAgain.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXDontShowThisAgain.Location = new System.Drawing.Point(12, 128);
            this.checkBoxXDontShowThisAgain.Name = "checkBoxXDontShowThisAgain";
            this.checkBoxXDontShowThisAgain.Size = new System.Drawing.Size(305, 23);
            this.checkBoxXDontShowThisAgain.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.checkBoxXDontShowThisAgain.TabIndex = 2;
            this.checkBoxXDontShowThisAgain.Text = "Don\'t show this dialog again";
            // pictureBoxLoading
            this.pictureBoxLoading.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxLoading.Location = new System.Drawing.Point(388, 132);
            this.pictureBoxLoading.Name = "pictureBoxLoading";
            this.pictureBoxLoading.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxLoading.TabIndex = 3;
            this.pictureBoxLoading.TabStop = false;
            this.pictureBoxLoading.Visible = false;
            // labelXPercentage
            this.labelXPercentage.BackgroundStyle.Class = "";
            this.labelXPercentage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXPercentage.Location = new System.Drawing.Point(293, 128);
            this.labelXPercentage.Name = "labelXPercentage";
            this.labelXPercentage.Size = new System.Drawing.Size(80, 23);
            this.labelXPercentage.TabIndex = 4;
            this.labelXPercentage.Text = "0%";
            this.labelXPercentage.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelXPercentage.Visible = false;
            // ScreenshotVideoSaveDialog
            this.AcceptButton = this.buttonXOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.buttonXOk;
            this.ClientSize = new System.Drawing.Size(416, 163);
            this.Controls.Add(this.labelXPercentage);
            this.Controls.Add(this.pictureBoxLoading);
            this.Controls.Add(this.checkBoxXDontShowThisAgain);
            this.Controls.Add(this.buttonXOk);
            this.Controls.Add(this.panelExTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScreenshotVideoSaveDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ScreenshotSaveDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ScreenshotVideoSaveDialog_FormClosing);
            this.panelExTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).EndInit();
            this.ResumeLayout(false);

        }

        public string ScreenshotVideoPath
        {
            get
            {
                return m_screenshotVideoPath;
            }
            set
            {
                m_screenshotVideoPath = value;
                // The value is wrapped in an anchor tag so the label shows it as a link; the click
                // handler opens the raw m_screenshotVideoPath, not this label text.
                labelXScreenshotPath.Text = "<a href=\"#\">" + value + "</a>";
            }
        }

        public string ScreenshotVideoFolder
        {
            get
            {
                // Derived from the stored path each time it is read, so it follows any later
                // change to ScreenshotVideoPath.
                return Files.GetDirectoryFromPath(m_screenshotVideoPath);
            }
        }

        public Image ScreenshotImage
        {
            get
            {
                return m_screenshotImage;
            }
            set
            {
                m_screenshotImage = value;
            }
        }

        public bool IsVideo
        {
            get
            {
                return m_isVideo;
            }
            // Only the true case changes the form, and it overrides texts set by LoadResources, so
            // it must be set after construction; setting it back to false leaves these changes in
            // place.
            set
            {
                m_isVideo = value;
                if (m_isVideo)
                {
                    Icon = ModuleAccessor.GetIconFromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.movie_view.ico");
                    this.ShowInTaskbar = true;
                    this.MinimizeBox = true;
                    checkBoxXDontShowThisAgain.Visible = false;
                    checkBoxXDontShowThisAgain.Enabled = false;
                    labelXTheScreenshotHasBeenSaved.Text = Resources.ScreenshotDialog_TheVideoHasBeenSaved_Text;
                    buttonItemCopyScreenshotPath.Text = Resources.ScreenshotDialog_CopyVideoPath_Text;
                    buttonItemOpenScreenshot.Text = Resources.ScreenshotDialog_OpenVideo_Text;
                    // Without this removal the drop-down would still offer copying
                    // m_screenshotImage, which a video dialog does not use.
                    buttonXOk.SubItems.Remove(buttonItemCopyScreenshot);
                }
            }
        }

        public ScreenRecorder Recorder
        {
            get
            {
                return m_recorder;
            }
            // The handler is called once with the current status before subscribing, so the form
            // shows the right view even when no status change follows.
            set
            {
                m_recorder = value;

                Recorder_StatusChanged(m_recorder, m_recorder.Status, null);

                m_recorder.StatusChanged += Recorder_StatusChanged;

                m_recorder.ProgressChanged += Recorder_ProgressChanged;
            }
        }

        void Recorder_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // This can overwrite the finishing text that the DoneButNotFinished case puts in the
            // same label.
            labelXPercentage.Text = e.ProgressPercentage.ToString() + "%";
        }

        void Recorder_StatusChanged(object sender, ScreenRecorder.ScreenRecordingStatus status, Exception exception)
        {
            // Recording, DoneButNotFinished and any unlisted status count as working; only Idle,
            // Error and Done count as finished, the same three states FormClosing accepts.
            bool isworking;

            switch (status)
            {
                case ScreenRecorder.ScreenRecordingStatus.Recording:
                    isworking = true;
                    break;
                case ScreenRecorder.ScreenRecordingStatus.DoneButNotFinished:
                    isworking = true;
                    // For example, when a recording passes from Recording to DoneButNotFinished,
                    // the percentage label stops showing a number such as "73%" and shows the
                    // finishing text until a later progress event replaces it.
                    labelXPercentage.Text = Resources.ScreenshotDialog_Finishing_Text;

                    break;
                case ScreenRecorder.ScreenRecordingStatus.Idle:
                    isworking = false;
                    break;
                case ScreenRecorder.ScreenRecordingStatus.Error:
                    isworking = false;
                    break;
                case ScreenRecorder.ScreenRecordingStatus.Done:
                    isworking = false;
                    break;
                default:
                    isworking = true;
                    break;
            }

            // Each pair below sets Visible and Enabled together so that hidden controls cannot be
            // reached by keyboard either.
            labelXVideoProcessing.Visible = isworking;
            labelXVideoProcessing.Enabled = isworking;
            // While processing, OK is hidden and disabled, so the only way to close is the window
            // frame. FormClosing blocks that until the recorder is Idle, Done or Error.
            buttonXOk.Visible = !isworking;
            buttonXOk.Enabled = !isworking;
            pictureBoxLoading.Visible = isworking;
            pictureBoxLoading.Enabled = isworking;
            labelXScreenshotPath.Visible = !isworking;
            labelXScreenshotPath.Enabled = !isworking;
            labelXTheScreenshotHasBeenSaved.Visible = !isworking;
            labelXTheScreenshotHasBeenSaved.Enabled = !isworking;

            labelXPercentage.Visible = isworking;
            labelXPercentage.Enabled = isworking;

            if (isworking)
            {
                labelXVideoProcessing.Text = Resources.ScreenshotDialog_VideoProcessing_Text;
            }

            // A video dialog can be minimised while it works, because the IsVideo setter enables
            // the minimise box; once the recorder finishes, the window is brought back so the
            // result is seen.
            if (!isworking && (WindowState == FormWindowState.Minimized))
            {
                WindowState = FormWindowState.Normal;
            }
        }

        public ScreenshotVideoSaveDialog()
        {
            // LoadResources replaces designer texts and images, so it has to run after the
            // controls exist.
            InitializeComponent();
            LoadResources();

        }

        private void LoadResources()
        {
            Text = Resources.ProductName;
            Icon = ModuleAccessor.GetIconFromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.camera2.ico");
            labelXTheScreenshotHasBeenSaved.Text = Resources.ScreenshotDialog_TheScreenshotHasBeenSaved_Text;
            checkBoxXDontShowThisAgain.Text = Resources.ScreenshotDialog_DontShowThisAgain_Text;

            buttonItemCopyScreenshot.Text = Resources.ScreenshotDialog_CopyScreenshot_Text;
            buttonItemCopyScreenshotPath.Text = Resources.ScreenshotDialog_CopyScreenshotPath_Text;
            buttonItemOpenScreenshot.Text = Resources.ScreenshotDialog_OpenScreenshot_Text;
            buttonItemOpenFolder.Text = Resources.ScreenshotDialog_OpenFolder_Text;

            reflectionImageCam.Image = ModuleAccessor.GetImage48FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Icons.information.ico");
            pictureBoxLoading.Image = ModuleAccessor.GetImage16FromModule(ModuleTypes.jalraLia, "prileno.jalraLiaResources.Pics.Loading.gif");
        }

        /// <summary>
        /// The path is opened through the shell, so the file opens in whichever program is
        /// associated with it.
        /// </summary>
        private void labelXScreenshotPath_Click(object sender, EventArgs e)
        {
            Process.Start(m_screenshotVideoPath);
        }

        private void buttonXOk_Click(object sender, EventArgs e)
        {
            SaveAndOk();
        }

        /// <summary>
        /// Each action below runs first and then closes through SaveAndOk, so the dialog never
        /// stays open after an action.
        /// </summary>
        private void buttonItemOpenScreenshot_Click(object sender, EventArgs e)
        {
            Process.Start(m_screenshotVideoPath);
            SaveAndOk();
        }

        private void buttonItemOpenFolder_Click(object sender, EventArgs e)
        {
            Process.Start(ScreenshotVideoFolder);
            SaveAndOk();
        }

        private void buttonItemCopyScreenshot_Click(object sender, EventArgs e)
        {
            Clipboard.SetImage(m_screenshotImage);
            SaveAndOk();
        }

        private void buttonItemCopyScreenshotPath_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(m_screenshotVideoPath);
            SaveAndOk();
        }

        private void SaveAndOk()
        {
            // The stored value is the inverse of the checkbox, so a checked box writes false. In
            // video mode the checkbox is hidden and disabled, but its current Checked value is
            // still written.
            ProfileData.SetValue(ProfileKeys.ShowScreenshotVideoConfirmationDialog, !checkBoxXDontShowThisAgain.Checked);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Close() from SaveAndOk also passes through here, as does closing from the window frame.
        /// The check applies only in video mode, and a cancelled close shows an error message and
        /// leaves the form open.
        /// </summary>
        private void ScreenshotVideoSaveDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsVideo && Recorder.Status != ScreenRecorder.ScreenRecordingStatus.Idle && Recorder.Status != ScreenRecorder.ScreenRecordingStatus.Done && Recorder.Status != ScreenRecorder.ScreenRecordingStatus.Error)
            {
                MessageHandler.ShowMessage(Resources.MessageBox_Video_WaitForVideoToFinishProcessing, MessageTypes.Error);
                e.Cancel = true;
            }
        }
    }
}

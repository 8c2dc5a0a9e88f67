using System;
using System.Collections.Generic;
using System.Windows.Forms;
using prileno.CommonLib.Helper;
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Helper;
using prileno.vCCAPI.Preferences;
using prileno.jalraLiaControls.Properties;

namespace prileno.jalraLiaControls.SettingsTabs
{
    public partial class MediaSettings : UserControl, IPreferencesTabPage, IPreferencesTabPageHelpTopic
    {
        /// <summary>
        /// These fields keep the values as last loaded. SavePreferences and HasChanged compare them
        /// against the controls, so only edited values are written back.
        /// </summary>
        private bool m_UseDefaultVideoLocation = false;

        private bool m_UseDefaultScreenshotLocation = false;

        private bool m_ConfirmScreenshot = false;

        private int m_VideoFPS = 0;

        private string m_VideoResolutionHeight = null;

        private string m_VideoResolutionWidth = null;

        private string m_CustomVideoLocation = null;

        private string m_CustomScreenshotLocation = null;

        /// <summary>
        /// List of values to switch the commonlib values over to the text
        /// </summary>
        private List<ListOfValues> mapResolutions = null;

        /// <summary>
        /// Standard CTOR
        /// </summary>
        public MediaSettings()
        {
            InitializeComponent();
            // Must follow InitializeComponent, since it sets text on the designer's controls and
            // binds the resolution list.
            LoadResources();
        }

        /// <summary>
        /// Load the culture-specific resources into the controls
        /// </summary>
        private void LoadResources()
        {

            labelXVideo.Text = Resources.ApplicationSettings_Group_VideoRecording;

            labelXScreenshots.Text = Resources.ApplicationSettings_Group_Screenshots;

            labelXCustomizeMiscellaneous.Text = Resources.LayoutSettings_Group_Miscellaneous;

            labelVideoFPS.Text = Resources.ApplicationSettings_Label_VideoFPS;

            labelVideoResolution.Text = Resources.ApplicationSettings_Label_VideoResolution;

            checkBoxConfirmScreenshot.Text = Resources.ShowScreenshotVideoConfirmationDialog_Text;

            mapResolutions = new List<ListOfValues>();

            // Each entry's Text must stay exactly width + "x" + height, because LoadPreferences
            // and HasChanged rebuild that string to find and compare the selection. Extension
            // holds the width and Extension2 the height, e.g. "1280" and "720" for "1280x720".
            mapResolutions.Add(new ListOfValues(0, "320x240", "320", "240"));
            mapResolutions.Add(new ListOfValues(1, "640x360", "640", "360"));
            mapResolutions.Add(new ListOfValues(2, "640x480", "640", "480"));
            mapResolutions.Add(new ListOfValues(3, "800x600", "800", "600"));
            mapResolutions.Add(new ListOfValues(4, "960x540", "960", "540"));
            mapResolutions.Add(new ListOfValues(5, "1024x576", "1024", "576"));
            mapResolutions.Add(new ListOfValues(6, "1024x768", "1024", "768"));
            mapResolutions.Add(new ListOfValues(7, "1280x720", "1280", "720"));
            mapResolutions.Add(new ListOfValues(8, "1280x960", "1280", "960"));

            // The designer's DisplayMember and ValueMember are both "Text", so the box shows the
            // "WxH" string.
            comboBoxVideoResolution.DataSource = mapResolutions;
            
            checkBoxUseDefaultVideoLocation.Text = Resources.ApplicationSettings_CheckBox_UseDefaultVideoLocation;

            checkBoxUseDefaultScreenshotLocation.Text = Resources.ApplicationSettings_CheckBox_UseDefaultScreenshotLocation;

            labelCustomVideoLocation.Text = Resources.ApplicationSettings_Label_CustomLocation;

            labelCustomScreenshotLocation.Text = Resources.ApplicationSettings_Label_CustomLocation;
        }

        /// <summary>
        /// The title of the tab page
        /// </summary>
        public string Title
        {
            get { return Resources.MediaSettings_Title; }
        }

        /// <summary>
        /// Save the values on the page to the application
        /// </summary>
        public bool SavePreferences()
        {
            if (m_ConfirmScreenshot != checkBoxConfirmScreenshot.Checked)
            {
                ProfileData.SetValue(ProfileKeys.ShowScreenshotVideoConfirmationDialog, checkBoxConfirmScreenshot.Checked);
            }

            // Save the recording FPS
            if (m_VideoFPS != (int)numericUpDownVideoFPS.Value)
            {
                // FPS is stored as text and read back with GetValueAsInt32.
                ProfileData.SetValue(ProfileKeys.VideoRecordingFPS, ((int)numericUpDownVideoFPS.Value).ToString());
            }

            // Save the recording Resolution Height
            if (m_VideoResolutionHeight != ((ListOfValues)comboBoxVideoResolution.SelectedItem).Extension2)
            {
                // Extension2 is the height, e.g. "768" for the "1024x768" entry.
                ProfileData.SetValue(ProfileKeys.VideoRecordingResolutionHeight, ((ListOfValues)comboBoxVideoResolution.SelectedItem).Extension2);
            }

            // Save the recording Resolution Width
            if (m_VideoResolutionWidth != ((ListOfValues)comboBoxVideoResolution.SelectedItem).Extension)
            {
                // Extension is the width, e.g. "1024" for the "1024x768" entry.
                ProfileData.SetValue(ProfileKeys.VideoRecordingResolutionWidth, ((ListOfValues)comboBoxVideoResolution.SelectedItem).Extension);
            }

            // Save the use default video location
            if (m_UseDefaultVideoLocation != checkBoxUseDefaultVideoLocation.Checked)
            {
                ProfileData.SetValue(ProfileKeys.VideoRecordingUseDefaultLocation, checkBoxUseDefaultVideoLocation.Checked);
            }

            // Save the use default screenshot location
            if (m_UseDefaultScreenshotLocation != checkBoxUseDefaultScreenshotLocation.Checked)
            {
                ProfileData.SetValue(ProfileKeys.ScreenshotUseDefaultLocation, checkBoxUseDefaultScreenshotLocation.Checked);
            }

            // Save the custom video location path
            if (m_CustomVideoLocation != textBoxCustomVideoLocation.Text)
            {
                ProfileData.SetValue(ProfileKeys.VideoRecordingCustomLocation, textBoxCustomVideoLocation.Text);
            }

            // Save the custom screenshot location path
            if (m_CustomScreenshotLocation != textBoxCustomScreenshotLocation.Text)
            {
                ProfileData.SetValue(ProfileKeys.ScreenshotCustomLocation, textBoxCustomScreenshotLocation.Text); 
            }

            // Always reports success; there is no validation step.
            return true;
        }

        /// <summary>
        /// Load the configuration values and update the control
        /// </summary>
        public bool LoadPreferences()
        {
            // Show the confirm dialog before saving a screenshot
            m_ConfirmScreenshot = ProfileData.GetValueAsBoolean(ProfileKeys.ShowScreenshotVideoConfirmationDialog);
            checkBoxConfirmScreenshot.Checked = m_ConfirmScreenshot;

            // Load recording FPS
            m_VideoFPS = ProfileData.GetValueAsInt32(ProfileKeys.VideoRecordingFPS);

            // A stored 0 counts as unset and falls back to 5 frames per second. A stored value
            // outside the control's 3 to 30 range makes the assignment to Value throw.
            if (m_VideoFPS == 0)
            {
                m_VideoFPS = 5;
            }
            numericUpDownVideoFPS.Value = m_VideoFPS;

            // Load recording resolution Width and Height
            m_VideoResolutionHeight = ProfileData.GetValueAsString(ProfileKeys.VideoRecordingResolutionHeight);
            m_VideoResolutionWidth = ProfileData.GetValueAsString(ProfileKeys.VideoRecordingResolutionWidth);

            // Default video resolution
            if (string.IsNullOrEmpty(m_VideoResolutionWidth))
            {
                // A missing width or height falls back to 1024x768, which is one of the listed
                // entries.
                m_VideoResolutionWidth = "1024";
            }
            if (string.IsNullOrEmpty(m_VideoResolutionHeight))
            {
                m_VideoResolutionHeight = "768";
            }

            // There is no break, but the texts are unique, so at most one entry matches. If the
            // stored pair matches no entry, the selection is left as the data binding set it.
            for (int i = 0; i < comboBoxVideoResolution.Items.Count; i++)
            {
                if (((ListOfValues)comboBoxVideoResolution.Items[i]).Text == (m_VideoResolutionWidth + "x" + m_VideoResolutionHeight))
                {
                    comboBoxVideoResolution.SelectedIndex = i;
                }
            }
            
            m_UseDefaultVideoLocation = ProfileData.GetValueAsBoolean(ProfileKeys.VideoRecordingUseDefaultLocation);

            m_CustomVideoLocation = ProfileData.GetValueAsString(ProfileKeys.VideoRecordingCustomLocation);

            m_UseDefaultScreenshotLocation = ProfileData.GetValueAsBoolean(ProfileKeys.ScreenshotUseDefaultLocation);

            m_CustomScreenshotLocation = ProfileData.GetValueAsString(ProfileKeys.ScreenshotCustomLocation);

            // Setting Checked raises CheckedChanged only when the value changes. That handler then
            // enables or disables the matching custom-path panel.
            checkBoxUseDefaultVideoLocation.Checked = m_UseDefaultVideoLocation;
            textBoxCustomVideoLocation.Text = m_CustomVideoLocation;
            checkBoxUseDefaultScreenshotLocation.Checked = m_UseDefaultScreenshotLocation;
            textBoxCustomScreenshotLocation.Text = m_CustomScreenshotLocation;
            

            return true;
        }
       
        /// <summary>
        /// Determine if the settings have changed on this page
        /// </summary>
        public bool HasChanged()
        {
            // Each check compares the value loaded last with the control's current value. The
            // resolution check rebuilds "width x height" from the loaded strings. After a stored
            // FPS of 0, the baseline is 5, not 0.
            return m_VideoFPS                                         != (int)numericUpDownVideoFPS.Value ||
                   (m_VideoResolutionWidth + "x" + m_VideoResolutionHeight) != ((ListOfValues)comboBoxVideoResolution.SelectedItem).Text ||
                   m_ConfirmScreenshot                                != checkBoxConfirmScreenshot.Checked ||
                   m_UseDefaultVideoLocation                          != checkBoxUseDefaultVideoLocation.Checked ||
                   m_UseDefaultScreenshotLocation                     != checkBoxUseDefaultScreenshotLocation.Checked ||
                   m_CustomVideoLocation                              != textBoxCustomVideoLocation.Text ||
                   m_CustomScreenshotLocation                         != textBoxCustomScreenshotLocation.Text;
        }

        /// <summary>
        /// Returns the Help topic id for this tab page
        /// </summary>
        public int HelpTopicId
        {
            get { return (int)HelpTopics.JALRALIA_PREFERENCES_USER_MEDIA; }
        }

        /// <summary>
        /// Disables key input on the numericUpDown control so that the user can't manually enter a value
        /// </summary>
        private void numericUpDownVideoFPS_KeyDown(object sender, KeyEventArgs e)
        {
            // Without typed input, the value only changes through the spin control, which keeps it
            // inside the 3 to 30 range.
            e.SuppressKeyPress = true;
        }

        /// <summary>
        /// Check if the video use default location checkbox is checked.
        /// </summary>
        private void checkBoxUseDefaultVideoLocation_CheckedChanged(object sender, EventArgs e)
        {
            // The custom path is still saved while the default location is in use; this only greys
            // it out.
            panelCustomVideoLocation.Enabled = !checkBoxUseDefaultVideoLocation.Checked;
        }

        /// <summary>
        /// Check if the screenshot use default location checkbox is checked.
        /// </summary>        
        private void checkBoxUseDefaultScreenshotLocation_CheckedChanged(object sender, EventArgs e)
        {
            panelCustomScreenshotLocation.Enabled = !checkBoxUseDefaultScreenshotLocation.Checked;
        }

        /// <summary>
        /// Display folder-browsing dialog. Selected folder location is updated in the text field for custom video location.
        /// </summary>
        private void buttonCustomVideoLocation_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

            // On cancel, the current text is left unchanged.
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                textBoxCustomVideoLocation.Text = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Display folder-browsing dialog. Selected folder location is updated in the text field for custom screenshot location.
        /// </summary>
        private void buttonCustomScreenshotBrowseLocation_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                textBoxCustomScreenshotLocation.Text = folderBrowserDialog.SelectedPath;
            }
        }
    }
}

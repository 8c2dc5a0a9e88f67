namespace prileno.vCCDesktopFrontend.Controls.USB
{
    /// <summary>
    /// What the USB wizard copies to the destination folder: the program files, the settings file
    /// (file mode) or the database connection (database mode), and the user profile.
    /// </summary>
    public class UsbOptions
    {
        private string m_DestinationDir = string.Empty;
        private bool m_CopyProgramFiles;
        private bool m_CopySettingsFile;
        private bool m_CopyProfileFile;
        private bool m_OverwriteExistingFiles;
        private bool m_DatabaseMode;
        private string m_SettingsSourcePath = string.Empty;
        private string m_ProfileSourcePath = string.Empty;

        public string DestinationDir
        {
            get { return m_DestinationDir; }
            set { m_DestinationDir = value; }
        }

        public bool CopyProgramFiles
        {
            get { return m_CopyProgramFiles; }
            set { m_CopyProgramFiles = value; }
        }

        public bool CopySettingsFile
        {
            get { return m_CopySettingsFile; }
            set { m_CopySettingsFile = value; }
        }

        public bool CopyProfileFile
        {
            get { return m_CopyProfileFile; }
            set { m_CopyProfileFile = value; }
        }

        public bool OverwriteExistingFiles
        {
            get { return m_OverwriteExistingFiles; }
            set { m_OverwriteExistingFiles = value; }
        }

        /// <summary>
        /// True: SettingsSourcePath holds the database connection string instead of a file path.
        /// </summary>
        public bool DatabaseMode
        {
            get { return m_DatabaseMode; }
            set { m_DatabaseMode = value; }
        }

        public string SettingsSourcePath
        {
            get { return m_SettingsSourcePath; }
            set { m_SettingsSourcePath = value; }
        }

        public string ProfileSourcePath
        {
            get { return m_ProfileSourcePath; }
            set { m_ProfileSourcePath = value; }
        }
    }
}

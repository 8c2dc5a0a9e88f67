/*
 * Copies the running application's folder into a destination directory as a wizard page, then
 * copies the settings and profile files and records them as portable data. UserControlActivated
 * scans Application.StartupPath into m_FilesToCopy, sizes the progress bar to that count and
 * starts the background worker. DoWork runs off the UI thread, recreates the folder tree and
 * copies each file, reporting progress to ProgressChanged. RunWorkerCompleted then shows success
 * or failure and re-enables Next. The list, m_FileCounter and exceptionOnCopy are shared between
 * the UI thread and the worker thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using prileno.vCCAPI.Resources;
using prileno.vCCAPI.Wizard;
using prileno.vCCCommonLib;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Dialogs;
using prileno.vCCCommonLib.ExceptionHandler;

namespace prileno.vCCDesktopFrontend.Controls.USB
{
    public partial class UsbTransfer : UserControl, IWizardUserControl, IWizardUserControlAccessParent, IWizardUserControlActivated, IWizardClosing
    {
        /// <summary>
        /// Read by DoWork and CopySettingsAndShortcut, so it must be set before the page is
        /// activated.
        /// </summary>
        public static UsbOptions UsbTransferOptions;

        /// <summary>
        /// Cast to DialogWizardTemplate wherever the Back and Next buttons are needed; each use
        /// checks it for null first.
        /// </summary>
        private IDialogWizardTemplate m_WizardTemplate;

        /// <summary>
        /// Written on the worker thread when copying fails and read by RunWorkerCompleted for
        /// logging; it stays null after a cancel.
        /// </summary>
        Exception exceptionOnCopy;

        #region Constructors

        public UsbTransfer()
        {
            InitializeComponent();

            labelDestinationDir.Text = GetResources.Res("USBWizard.CopyFiles.Text");

            // Replaces the designer-created worker, so the handlers wired below belong to the
            // instance that UserControlActivated starts.
            backgroundWorkerCopyFiles = new BackgroundWorker();
            backgroundWorkerCopyFiles.WorkerReportsProgress = true;
            backgroundWorkerCopyFiles.WorkerSupportsCancellation = true;
            backgroundWorkerCopyFiles.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorkerCopyFiles_RunWorkerCompleted);
            backgroundWorkerCopyFiles.DoWork += new DoWorkEventHandler(backgroundWorkerCopyFiles_DoWork);
            backgroundWorkerCopyFiles.ProgressChanged += new ProgressChangedEventHandler(backgroundWorkerCopyFiles_ProgressChanged);
        } 

        #endregion

        void backgroundWorkerCopyFiles_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The reported value is m_FileCounter, a count of items rather than a percentage,
            // which stays within the Maximum set from the list size.
            progressBarFileTransfer.Value = e.ProgressPercentage;
            // UserState is the copied file's path relative to the startup folder, e.g.
            // C:\App\bin\x.dll becomes bin\x.dll.
            labelFilename.Text = (string)e.UserState;

            if ((e.ProgressPercentage < 10) && (m_WizardTemplate != null))
                ((DialogWizardTemplate)m_WizardTemplate).buttonBack.Enabled = false;
        }

        #region Copy File using Background Worker

        /// <summary>
        /// Counts directories and files alike, so with 3 files and 1 folder it ends at 4, matching
        /// the bar's Maximum.
        /// </summary>
        private int m_FileCounter;

        private List<object> m_FilesToCopy;

        private void backgroundWorkerCopyFiles_DoWork(object sender, DoWorkEventArgs e)
        {
            bool copySucceeded = true;

            // Adopts the UI culture that UserControlActivated passes as the argument, so this
            // thread uses the same culture as the UI thread.
            Thread.CurrentThread.CurrentUICulture = (System.Globalization.CultureInfo)e.Argument;

            #region Copy Files

            try
            {
                if (!Directory.Exists(UsbTransferOptions.DestinationDir))
                    Directory.CreateDirectory(UsbTransferOptions.DestinationDir);

                // destDir starts as the destination root; files listed before any directory entry
                // are copied there.
                DirectoryInfo destDir = null;

                if (!Directory.Exists(UsbTransferOptions.DestinationDir))
                {
                    destDir = Directory.CreateDirectory(UsbTransferOptions.DestinationDir);
                }
                else
                {
                    destDir = new DirectoryInfo(UsbTransferOptions.DestinationDir);
                }

                string destPath = destDir.FullName;

                string destPathNew = destPath; 

                if (UsbTransferOptions.CopyProgramFiles)
                {
                    // Relies on the order built by GetFilesOfDir: each directory entry comes
                    // directly before its own files, so files land in the folder created last.
                    foreach (object o in m_FilesToCopy)
                    {
                        // Cancellation is seen only between items and skips the settings copy,
                        // reporting failure.
                        if (backgroundWorkerCopyFiles.CancellationPending)
                        {
                            e.Result = false;
                            return;
                        }

                        m_FileCounter++;

                        FileInfo destFile = null;

                        if (o is DirectoryInfo)
                        {
                            // Maps the source folder into the destination, e.g. C:\App\data
                            // becomes D:\Dest\data.
                            destPathNew = ((DirectoryInfo)o).FullName.Replace(Application.StartupPath, destPath);

                            destDir = Directory.CreateDirectory(destPathNew);
                        }
                        else
                        {
                            if (o is FileInfo)
                                destFile = (FileInfo)o;

                            destFile.CopyTo(Path.Combine(destDir.FullName, destFile.Name), UsbTransferOptions.OverwriteExistingFiles);

                            // Progress is reported only for files; directory entries raise the
                            // counter silently.
                            backgroundWorkerCopyFiles.ReportProgress(m_FileCounter, destFile.FullName.Replace(Application.StartupPath, string.Empty).Substring(1));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                exceptionOnCopy = ex;

                copySucceeded = false;
            }
            #endregion Copy Files

            // Settings and profile are copied only after the program files succeed; any exception
            // above skips them.
            if (copySucceeded)
                copySucceeded = CopySettingsAndShortcut(UsbTransferOptions);

            e.Result = copySucceeded;
        }

        /// <summary>
        /// Adds a directory's files before recursing into each subdirectory, placing every
        /// subdirectory entry ahead of its contents.
        /// </summary>
        private void GetFilesOfDir(DirectoryInfo source)
        {
            foreach (FileInfo fi in source.GetFiles())
            {
                // The name comparison ignores case, so Uninstall.exe is skipped too.
                if (fi.Name.ToLower() == "uninstall.exe")
                    continue;

                m_FilesToCopy.Add(fi);
            }

            foreach (DirectoryInfo di in source.GetDirectories())
            {
                // Skipping the folder here also leaves out everything beneath it.
                if (di.Name.ToLower() == "sqlexpress") //Don't backup own SQL Express.
                    continue;

                m_FilesToCopy.Add(di);

                GetFilesOfDir(di);
            }
        }

        private bool CopySettingsAndShortcut(UsbOptions options)
        {
            try
            {
                // Set settings and profile in destination folder
                string destSettingsFilename = string.Empty, destProfileFilename = string.Empty;

                #region copy and setup settings file
                // Copies go into options.DestinationDir under the source file's name; an unset
                // flag leaves the recorded filename empty.
                if (options.CopySettingsFile)
                {
                    FileInfo settingsFileInfo = new FileInfo(options.SettingsSourcePath);
                    destSettingsFilename = settingsFileInfo.Name;

                    File.Copy(options.SettingsSourcePath,
                            Path.Combine(options.DestinationDir, settingsFileInfo.Name),
                            options.OverwriteExistingFiles);
                } 
                #endregion copy and setup settings file
                
                #region copy and setup profile file
                if (options.CopyProfileFile)
                {
                    FileInfo profileFileInfo = new FileInfo(options.ProfileSourcePath);
                    destProfileFilename = profileFileInfo.Name;
                    File.Copy(options.ProfileSourcePath,
                            Path.Combine(options.DestinationDir, profileFileInfo.Name),
                            options.OverwriteExistingFiles);
                } 
                #endregion copy and setup profile file

                PortableData portableData = new PortableData(false);
                portableData.PortableFileDestinationPath = options.DestinationDir;

                portableData.SetValue("ProfileFile", destProfileFilename);

                // In database mode no settings file name is recorded and the settings source path
                // is stored as DCS instead.
                if (options.DatabaseMode)
                {
                    portableData.SetValue("SettingsFile", string.Empty);
                    portableData.SetValue("DCS", options.SettingsSourcePath);
                }
                else
                {
                    portableData.SetValue("SettingsFile", destSettingsFilename);
                    portableData.SetValue("DCS", string.Empty);
                }
            }
            catch (Exception ex)
            {
                // Any failure is kept for logging in RunWorkerCompleted and reported as false to
                // DoWork.
                exceptionOnCopy = ex;

                return false;
            }

            return true;
        }

        void backgroundWorkerCopyFiles_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            pictureBoxStatus.Visible = true;
            labelStatus.Visible = true;
            labelFilename.Visible = false;

            // The bar is filled on every outcome, including failure and cancellation.
            progressBarFileTransfer.Value = progressBarFileTransfer.Maximum;

            if ((bool)e.Result)
            {
                pictureBoxStatus.Image = ResourcesAccessor.StandardImages.GetStandardImage32(StandardImageTypes.Accept);
                labelStatus.Text = GetResources.Res("Successfull.CopyUsbVersion.Text");
            }
            else
            {
                pictureBoxStatus.Image = ResourcesAccessor.StandardImages.GetStandardImage32(StandardImageTypes.Cancel);
                labelStatus.Text = GetResources.Res("Error.CopyUsbVersion.Text");

                // On a cancel exceptionOnCopy is null, so the entry carries only the message.
                vCCException.LogError(vCCExceptionType.Information, exceptionOnCopy,
                    vCCExceptionSource.Application, GetResources.Res("Error.CopyUsbVersion.Text"),
                    false);
            }

            // Next is enabled on every outcome, while Back stays as activation and progress left
            // it.
            if (m_WizardTemplate != null)
                ((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = true;
        }

        #endregion

        #region IWizardUserControl Member

        public string HeaderTitle
        {
            get
            { return GetResources.Res("USBWizard.HeaderTitle.Settings"); }
        }

        public string HeaderDescription
        {
            get
            { return GetResources.Res("USBWizard.HeaderDescription.Transfer"); }
        }

        public bool WelcomePage
        {
            get
            { return false; }
        }

        /// <summary>
        /// Always valid; the page takes no input.
        /// </summary>
        public bool ValidateDetails()
        {
            return true;
        }

        #endregion IWizardUserControl Member

        #region IWizardUserControlFinish Member

        public IDialogWizardTemplate WizardTemplate
        {
            set { m_WizardTemplate = value; }
            get { return m_WizardTemplate; }
        }

        public void UserControlActivated()
        {
            // Both buttons are disabled while copying; RunWorkerCompleted re-enables only Next.
            if (m_WizardTemplate != null)
                ((DialogWizardTemplate)m_WizardTemplate).buttonNext.Enabled = false;

            if (m_WizardTemplate != null)
                ((DialogWizardTemplate)m_WizardTemplate).buttonBack.Enabled = false;

            labelFilename.Text = string.Empty;

            if (m_FilesToCopy != null)
                m_FilesToCopy.Clear();

            m_FilesToCopy = new List<object>();

            // Rebuilds the list on every activation, so it reflects the folder's current contents.
            GetFilesOfDir(new DirectoryInfo(Application.StartupPath));

            progressBarFileTransfer.Maximum = m_FilesToCopy.Count;

            exceptionOnCopy = null;

            m_FileCounter = 0;

            // RunWorkerAsync requires that the worker is not already running, so activating the
            // page during a copy would throw.
            backgroundWorkerCopyFiles.RunWorkerAsync(Thread.CurrentThread.CurrentUICulture);
        }

        #endregion IWizardUserControlFinish Member

        public bool WizardClosing()
        {
            // Only requests cancellation; DoWork stops at its next item, and false is returned
            // whatever the state of the copy.
            backgroundWorkerCopyFiles.CancelAsync();
            return false;
        }
    }
}

/*
 * Exposes two installer custom actions that take an MSI session handle. GetFileWithBrowse shows an
 * invisible topmost form whose Load handler opens a file picker and stores the chosen path in the
 * LICENSE_FILE property. CheckLicense reads LICENSE_FILE, verifies that file and records the
 * outcome in LICENSE_OK as 1, 2 or 3. Both actions report success to the installer on every
 * handled path and write failures to the event log instead.
 */
using System;
using System.IO;
using System.Diagnostics;

using prileno.CommonLib.License;

using System.Windows.Forms;
using System.Reflection;


namespace prileno.CommonLib.MsiInterfaces
{
    public class CAClass
    {
        /// <summary>
        /// Installer return code that both custom actions return on every handled path, so failures
        /// show only through LICENSE_OK and the event log.
        /// </summary>
        private const int ERROR_SUCCESS = 0;
        private const int ERROR_INSTALL_USEREXIT = 1602;
        private const int ERROR_INSTALL_FAILURE = 1603;

        [DllExport]
        public static int CheckLicense(UInt32 hSession)
        {
            // This read sits outside the try block, so a failure to read the property escapes the
            // method instead of becoming LICENSE_OK 3.
            String sLicenseFile = MsiFunctions.GetProperty(hSession, "LICENSE_FILE");
            StreamReader sr = null;

            try
            {                
                // A missing, empty or unreadable path throws here and lands in the catch, which
                // records LICENSE_OK as 3.
                sr = new StreamReader(sLicenseFile);
                if (LicenseHandler.verifyLicense(sr.BaseStream))
                {
                    MsiFunctions.SetProperty(hSession, "LICENSE_OK", "1");
                }
                else
                {
                    // 2 means the file was opened but did not verify.
                    MsiFunctions.SetProperty(hSession, "LICENSE_OK", "2");
                    EventLog.WriteEntry("prileno", "Error verifying license file!");    
                }
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry("prileno", "Corrupt or Missing license-File: " + ex.ToString() + Environment.NewLine
                    + Environment.NewLine + "StackTrace: " + Environment.NewLine + ex.StackTrace);
                MsiFunctions.SetProperty(hSession, "LICENSE_OK", "3");
                return ERROR_SUCCESS;
            }
            finally
            {
                // Closing the reader releases the file handle on both the verified and the failing
                // path.
                if (sr != null) { sr.Close(); }
            }

            return ERROR_SUCCESS;
        }

        [DllExport]
        public static int GetFileWithBrowse(UInt32 hSession)
        {                      
            try
            {
                FocusFileDialogForm form = new FocusFileDialogForm(hSession);
                // ShowDialog blocks until the Load handler closes the form, which happens after
                // its file picker returns.
                form.ShowDialog();

                String sResult = form.FilenameP;

                // Null means the picker was cancelled or threw, so any earlier LICENSE_FILE value
                // is kept.
                if (sResult != null)
                {                                     
                    MsiFunctions.SetProperty(hSession, "LICENSE_FILE", sResult);
                }

            }
            catch (Exception ex)
            {
                EventLog.WriteEntry("prileno", "Error Selection LicenseFile: " + ex.ToString() + Environment.NewLine
                    + Environment.NewLine + "StackTrace: " + Environment.NewLine + ex.StackTrace);                
                return ERROR_SUCCESS;
            }

            return ERROR_SUCCESS;
        }

        /// <summary>
        /// Owner window for the file picker: zero-sized so it stays out of sight, and topmost so
        /// the picker it parents appears in front.
        /// </summary>
        public class FocusFileDialogForm : Form
        {
            String m_filename;
            UInt32 m_hSession;

            public String FilenameP
            {
                get
                {
                    return this.m_filename;
                }
            }

            public FocusFileDialogForm(UInt32 hSession)
            {
                m_hSession = hSession;
                Size = new System.Drawing.Size(0, 0);
                this.Load += new System.EventHandler(this.Dialog_Load);
            }

            /// <summary>
            /// Runs when the form loads; an exception from the picker is swallowed so that Close in
            /// finally still ends the modal loop, leaving m_filename null.
            /// </summary>
            private void Dialog_Load(object sender, EventArgs e)
            {
                this.TopMost = true;
                this.Focus();

                try
                {                    
                    m_filename = GetFile(m_hSession);
                }
                catch (Exception)
                {
                }
                finally
                {
                    this.Close();
                }
            }

            public String GetFile(UInt32 hSession)
            {
                // The VCCLIC property gives the folder the picker starts in.
                String sDir = MsiFunctions.GetProperty(hSession, "VCCLIC");
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Title = "Choose License File";
                dialog.InitialDirectory = sDir;
                dialog.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
                dialog.FilterIndex = 1;
                // RestoreDirectory puts the process working directory back after browsing.
                dialog.RestoreDirectory = true;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    return dialog.FileName;
                }
                return null;
            }
        }
    }
}

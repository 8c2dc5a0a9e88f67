/*
 * Hosts an external program's main window inside a docked tab and ties the tab's lifetime to the
 * process. StartApplication must be called once the control sits in a DockControl, since it casts
 * Parent to set the tab text and to hook Closing. It builds the start info, optionally with stored
 * credentials, starts the process, raises AppStarted and then polls for the main window to
 * re-parent it; OnResize keeps that window filling the control. When the process exits, the Exited
 * handler is marshalled to the UI thread and closes the tab. Closing the tab asks the process to
 * close its main window and raises AppStopped once.
 */
namespace prileno.jalraLiaControls.DockControls
{
    #region Imports
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    using prileno.vCCCommonLib.Configuration;
    using prileno.vSIT2;
    using prileno.jalraLiaCommonLib;
    using prileno.jalraLiaCommonLib.Dialogs;
    using prileno.jalraLiaCommonLib.Interfaces;
    using prileno.jalraLiaCommonLib.Params;
    using static prileno.jalraLiaCommonLib.StoreManager;

    using TD.SandDock;
    #endregion

    /// <summary>
    /// Document that runs an external application "integrated": its main window is placed inside
    /// the tab. Closing the tab closes the application, and the tab closes when the application
    /// ends.
    /// </summary>
    public class ExternalAppControl : UserControl, IExtAppDocument, IFloatExtension
    {
        /// <summary>
        /// Win32 calls used to re-parent the program's window, change its style and size it to this
        /// control.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        [DllImport("user32.dll")]
        private static extern bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height, bool repaint);

        /// <summary>
        /// Standard user32 values: the window style index, and the child and visible style bits
        /// that IntegrateMainWindow writes as the window's entire style.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int WS_CHILD = 0x40000000;
        private const int WS_VISIBLE = 0x10000000;

        private ExternalAppParams m_ExternalAppParams;
        private Process m_Process;
        /// <summary>
        /// Handle of the embedded window; it stays IntPtr.Zero until integration succeeds, which is
        /// what OnResize checks.
        /// </summary>
        private IntPtr m_AppWindow = IntPtr.Zero;
        private Icon m_Icon;

        public event DocumentEventHandlerDelegate2 AppStarted;
        public event DocumentEventHandlerDelegate2 AppStopped;

        public ExternalAppControl()
        {
            Dock = DockStyle.Fill;
            BackColor = SystemColors.AppWorkspace;
        }

        public ExternalAppParams ExternalAppParams
        {
            get { return m_ExternalAppParams; }
        }

        public Icon FloatWindowIcon
        {
            get { return m_Icon; }
            set { m_Icon = value; }
        }

        private DockControl DockControl
        {
            // Parent must be a DockControl or the cast throws InvalidCastException;
            // StartApplication and CloseDocument both depend on this.
            get { return (DockControl)Parent; }
        }

        /// <summary>
        /// Starts the application as ExtAppManager does (environment variables expanded, optional
        /// run-as credentials), then waits at least MinimumWaitIntegrate and at most
        /// MaximumWaitIntegrate seconds for its main window and moves that window into the tab.
        /// </summary>
        public void StartApplication(ExternalAppParams extAppParams, bool noArgs, int credId)
        {
            m_ExternalAppParams = extAppParams;
            DockControl.TabText = extAppParams.DisplayName;
            // Subscribed on each call, so that closing the tab reaches the process.
            DockControl.Closing += new DockControlClosingEventHandler(DockControl_Closing);

            ProcessStartInfo processInfo = new ProcessStartInfo();
            // FileName and Arguments get environment variables expanded; WorkDir is used as
            // stored.
            processInfo.FileName = Environment.ExpandEnvironmentVariables(extAppParams.FileName);
            processInfo.UseShellExecute = extAppParams.UseShellExecute;
            // noArgs drops the stored arguments entirely.
            processInfo.Arguments = noArgs ? String.Empty : Environment.ExpandEnvironmentVariables(extAppParams.Arguments);
            // An empty WorkDir leaves the working directory at the ProcessStartInfo default.
            if (extAppParams.WorkDir != String.Empty)
            {
                processInfo.WorkingDirectory = extAppParams.WorkDir;
            }

            // Credentials apply only for a positive id; if the store returns null, the process
            // starts under the current user.
            if (credId > 0)
            {
                StoreProvider.OpenConnection();
                CredentialsParams creds = StoreProvider.GetCredentials(credId);
                StoreProvider.CloseConnection();
                if (creds != null)
                {
                    string password = String.Empty;
                    if (!creds.PasswordPrompt)
                    {
                        password = vSecureIT2.GetClearTextPassword(creds.Password);
                    }
                    else
                    {
                        // A prompted password comes from a login dialog with only the password
                        // field active; if the dialog is cancelled, the password stays empty but
                        // the user name and domain are still set.
                        LoginDialog loginDialog = new LoginDialog(creds.UserName, String.Empty, creds.Domain, LoginDialog.ActiveFields.Password);
                        if (loginDialog.ShowDialog() == DialogResult.OK)
                        {
                            password = loginDialog.Password;
                        }
                    }
                    processInfo.UserName = creds.UserName;
                    processInfo.Domain = creds.Domain;
                    processInfo.Password = new System.Security.SecureString();
                    // ProcessStartInfo.Password takes a SecureString, so it is filled one
                    // character at a time.
                    foreach (char c in password)
                    {
                        processInfo.Password.AppendChar(c);
                    }
                }
            }

            try
            {
                m_Process = Process.Start(processInfo);
                // Exited is raised only with EnableRaisingEvents on, and it can arrive on a worker
                // thread, hence the marshalling in Process_Exited.
                m_Process.EnableRaisingEvents = true;
                m_Process.Exited += new EventHandler(Process_Exited);
            }
            catch (Exception ex)
            {
                // On failure the exception text follows the message, the tab closes and AppStarted
                // is not raised; the Closing handler still raises AppStopped if anyone subscribed.
                MessageHandler.ShowMessage(Properties.Resources.MessageBox_Error_ExtApp_CantStart + "\r\n" + ex.Message, MessageTypes.Error);
                CloseDocument();
                return;
            }

            if (AppStarted != null)
            {
                AppStarted(extAppParams.Id, this);
            }

            // Runs on the UI thread and returns only once the window is embedded, the process
            // exits or the maximum wait runs out.
            IntegrateMainWindow();
        }

        private void IntegrateMainWindow()
        {
            DateTime start = DateTime.Now;
            // Example with a minimum of 2 and a maximum of 10 seconds: a window that appears after
            // 0.5 s is left alone until 2 s and is then taken on the next 100 ms poll. If none
            // appears by 10 s, the loop ends and the program keeps its own top-level window.
            while (!m_Process.HasExited && (DateTime.Now - start).TotalSeconds < m_ExternalAppParams.MaximumWaitIntegrate)
            {
                // Refresh discards the Process object's cached data, so MainWindowHandle and
                // MainWindowTitle are read anew on each poll.
                m_Process.Refresh();
                if ((DateTime.Now - start).TotalSeconds >= m_ExternalAppParams.MinimumWaitIntegrate && m_Process.MainWindowHandle != IntPtr.Zero)
                {
                    m_AppWindow = m_Process.MainWindowHandle;
                    SetParent(m_AppWindow, Handle);
                    // The style is replaced outright rather than combined with the old one, so the
                    // caption and borders go and the window behaves as a child of this control.
                    SetWindowLong(m_AppWindow, GWL_STYLE, WS_CHILD | WS_VISIBLE);
                    MoveWindow(m_AppWindow, 0, 0, ClientSize.Width, ClientSize.Height, true);

                    // The tab takes the window title only when the profile setting is on and the
                    // title is not empty; otherwise it keeps DisplayName.
                    if (ProfileData.GetValueAsBoolean(ProfileKeys.AcquireExtAppNameForTabTitle) && m_Process.MainWindowTitle != String.Empty)
                    {
                        DockControl.TabText = m_Process.MainWindowTitle;
                    }
                    return;
                }
                Thread.Sleep(100);
                // DoEvents keeps the host UI responsive while the loop polls.
                Application.DoEvents();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (m_AppWindow != IntPtr.Zero)
            {
                MoveWindow(m_AppWindow, 0, 0, ClientSize.Width, ClientSize.Height, true);
            }
        }

        /// <summary>
        /// The application ended: the tab closes (on the thread of the control).
        /// </summary>
        private void Process_Exited(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the same handler on the control's thread and returns at once.
                BeginInvoke(new EventHandler(Process_Exited), sender, e);
                return;
            }
            CloseDocument();
        }

        private void DockControl_Closing(object sender, DockControlClosingEventArgs e)
        {
            if (m_Process != null && !m_Process.HasExited)
            {
                // CloseMainWindow only posts a close request and does not wait, so the process may
                // keep running or show its own prompts. It is skipped when the process has already
                // ended, as when the tab closes because of Process_Exited.
                m_Process.CloseMainWindow();
            }

            if (AppStopped != null)
            {
                AppStopped(m_ExternalAppParams.Id, this);
                // Cleared after raising, so a later Closing does not report the stop again.
                AppStopped = null;
            }
        }

        public void CloseDocument()
        {
            DockControl.Close();
        }
    }
}

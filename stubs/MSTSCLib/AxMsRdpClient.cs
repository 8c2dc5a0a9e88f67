// Stand-in for AxMSTSCLib (the Windows Forms wrapper of the Remote Desktop ActiveX control,
// mstscax.dll). There is no ActiveX here and no RDP is spoken: the control opens a plain TCP
// connection to the server and port it is given and reports what really happened through the
// members and events of the ActiveX; it shows a plain panel with the server name, the state and
// the console and smart-sizing settings.
namespace AxMSTSCLib
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Net.Sockets;
    using System.Threading;
    using System.Windows.Forms;
    using MSTSCLib;

    /// <summary>
    /// Arguments of OnDisconnected: discReason is the ActiveX disconnect reason code.
    /// </summary>
    public class IMsTscAxEvents_OnDisconnectedEvent
    {
        /// <summary>
        /// 1 = Disconnect was called, 3 = the server closed the connection, 260 = the server name
        /// was not found, 264 = the connection timed out, 516 = the connection could not be opened
        /// (refused or unreachable), 1028 = receiving from the server failed.
        /// </summary>
        public int discReason;

        public IMsTscAxEvents_OnDisconnectedEvent(int discReason)
        {
            this.discReason = discReason;
        }
    }

    public delegate void IMsTscAxEvents_OnDisconnectedEventHandler(object sender, IMsTscAxEvents_OnDisconnectedEvent e);

    /// <summary>
    /// The Remote Desktop client control. Connect opens the TCP connection in the background and
    /// raises its events on the thread that called Connect (the UI thread), like the ActiveX:
    /// OnConnected once the connection is open; OnDisconnected with a reason when it cannot be
    /// opened, when the server closes it, or after Disconnect closed it.
    /// </summary>
    public class AxMsRdpClient : Control, ISupportInitialize
    {
        private const int DISC_LOCAL                    = 1;
        private const int DISC_REMOTE_BY_SERVER         = 3;
        private const int DISC_DNS_LOOKUP_FAILED        = 260;
        private const int DISC_CONNECTION_TIMEOUT       = 264;
        private const int DISC_SOCKET_CONNECT_FAILED    = 516;
        private const int DISC_SOCKET_RECV_FAILED       = 1028;

        private string                  m_server            = string.Empty;
        private string                  m_userName          = string.Empty;
        private string                  m_domain            = string.Empty;
        private RdpAdvancedSettings     m_advancedSettings;
        private RdpSecuredSettings      m_securedSettings   = new RdpSecuredSettings();
        /// <summary>
        /// The open or opening connection; null when not connected.
        /// </summary>
        private TcpClient               m_tcpClient;
        private SynchronizationContext  m_context;
        private short                   m_connected;
        private string                  m_status            = "Not connected";

        public event EventHandler OnConnected;
        public event IMsTscAxEvents_OnDisconnectedEventHandler OnDisconnected;

        public AxMsRdpClient()
        {
            m_advancedSettings = new RdpAdvancedSettings(this);
            SetStyle(ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.AppWorkspace;
        }

        public string Server
        {
            get { return m_server; }
            set { m_server = value; Invalidate(); }
        }

        public string UserName
        {
            get { return m_userName; }
            set { m_userName = value; }
        }

        public string Domain
        {
            get { return m_domain; }
            set { m_domain = value; }
        }

        public IMsRdpClientAdvancedSettings AdvancedSettings2
        {
            get { return m_advancedSettings; }
        }

        public IMsTscSecuredSettings SecuredSettings
        {
            get { return m_securedSettings; }
        }

        /// <summary>
        /// 0 = not connected, 1 = connected, 2 = connecting.
        /// </summary>
        public short Connected
        {
            get { return m_connected; }
        }

        /// <summary>
        /// Settings are read when Connect is called, so there is nothing to defer.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Starts connecting to Server on AdvancedSettings2.RDPPort and returns at once.
        /// </summary>
        public void Connect()
        {
            if (m_tcpClient != null)
            {
                throw new InvalidOperationException("The client is already connected or connecting.");
            }
            if (string.IsNullOrEmpty(m_server))
            {
                throw new InvalidOperationException("No server is set.");
            }
            TcpClient client = new TcpClient();
            string server = m_server;
            int port = m_advancedSettings.RDPPort;
            m_tcpClient = client;
            m_context = SynchronizationContext.Current;
            SetState(2, "Connecting to port " + port + " ...");
            ThreadPool.QueueUserWorkItem(delegate { Run(client, server, port); });
        }

        /// <summary>
        /// Closes the connection; OnDisconnected follows with reason 1. Does nothing when not
        /// connected.
        /// </summary>
        public void Disconnect()
        {
            TcpClient client = m_tcpClient;
            if (client == null)
            {
                return;
            }
            m_tcpClient = null;
            client.Close();
            SetState(0, "Disconnected");
            Post(delegate { RaiseDisconnected(DISC_LOCAL); });
        }

        /// <summary>
        /// Runs on a pool thread: opens the connection, then waits until it ends. Data from the
        /// server is read and dropped, as no RDP is spoken.
        /// </summary>
        private void Run(TcpClient client, string server, int port)
        {
            try
            {
                client.Connect(server, port);
            }
            catch (Exception ex)
            {
                SocketException socketException = ex as SocketException;
                int reason = DISC_SOCKET_CONNECT_FAILED;
                if (socketException != null && socketException.SocketErrorCode == SocketError.HostNotFound)
                {
                    reason = DISC_DNS_LOOKUP_FAILED;
                }
                else if (socketException != null && socketException.SocketErrorCode == SocketError.TimedOut)
                {
                    reason = DISC_CONNECTION_TIMEOUT;
                }
                Post(delegate { Closed(client, reason, ex.Message); });
                return;
            }
            Post(delegate { Opened(client); });
            int endReason = DISC_REMOTE_BY_SERVER;
            string message = "The server closed the connection.";
            try
            {
                byte[] buffer = new byte[4096];
                while (client.GetStream().Read(buffer, 0, buffer.Length) > 0)
                {
                }
            }
            catch (Exception ex)
            {
                endReason = DISC_SOCKET_RECV_FAILED;
                message = ex.Message;
            }
            Post(delegate { Closed(client, endReason, message); });
        }

        private void Opened(TcpClient client)
        {
            // A connection that Disconnect or Dispose gave up meanwhile is not reported.
            if (client != m_tcpClient)
            {
                return;
            }
            SetState(1, "Connected");
            if (OnConnected != null)
            {
                OnConnected(this, EventArgs.Empty);
            }
        }

        private void Closed(TcpClient client, int reason, string message)
        {
            if (client != m_tcpClient)
            {
                return;
            }
            m_tcpClient = null;
            client.Close();
            SetState(0, "Disconnected (reason " + reason + "): " + message);
            RaiseDisconnected(reason);
        }

        private void RaiseDisconnected(int reason)
        {
            if (!IsDisposed && OnDisconnected != null)
            {
                OnDisconnected(this, new IMsTscAxEvents_OnDisconnectedEvent(reason));
            }
        }

        /// <summary>
        /// Runs the callback on the thread that called Connect; without a synchronization context
        /// there (no UI), on the calling thread.
        /// </summary>
        private void Post(SendOrPostCallback callback)
        {
            if (m_context != null)
            {
                m_context.Post(callback, null);
            }
            else
            {
                callback(null);
            }
        }

        private void SetState(short connected, string status)
        {
            m_connected = connected;
            m_status = status;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string settings = (m_advancedSettings.ConnectToServerConsole ? "Console session" : "New session") + ", smart sizing " + (m_advancedSettings.SmartSizing ? "on" : "off");
            TextRenderer.DrawText(e.Graphics, m_server + Environment.NewLine + m_status + Environment.NewLine + settings, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_tcpClient != null)
            {
                m_tcpClient.Close();
                m_tcpClient = null;
            }
            base.Dispose(disposing);
        }

        private class RdpAdvancedSettings : IMsRdpClientAdvancedSettings
        {
            private readonly Control    m_owner;
            private string              m_clearTextPassword = string.Empty;
            private int                 m_rdpPort           = 3389;
            private bool                m_connectToServerConsole;
            private bool                m_smartSizing;

            /// <summary>
            /// The owner's panel shows the console and smart-sizing settings.
            /// </summary>
            public RdpAdvancedSettings(Control owner)
            {
                m_owner = owner;
            }

            public string ClearTextPassword
            {
                set { m_clearTextPassword = value; }
            }

            public int RDPPort
            {
                get { return m_rdpPort; }
                set { m_rdpPort = value; }
            }

            public bool ConnectToServerConsole
            {
                get { return m_connectToServerConsole; }
                set { m_connectToServerConsole = value; m_owner.Invalidate(); }
            }

            public bool SmartSizing
            {
                get { return m_smartSizing; }
                set { m_smartSizing = value; m_owner.Invalidate(); }
            }
        }

        private class RdpSecuredSettings : IMsTscSecuredSettings
        {
            private string m_startProgram   = string.Empty;
            private string m_workDir        = string.Empty;

            public string StartProgram
            {
                get { return m_startProgram; }
                set { m_startProgram = value; }
            }

            public string WorkDir
            {
                get { return m_workDir; }
                set { m_workDir = value; }
            }
        }
    }

    /// <summary>
    /// The same control in its not-safe-for-scripting registration; nothing differs here.
    /// </summary>
    public class AxMsRdpClientNotSafeForScripting : AxMsRdpClient
    {
    }
}

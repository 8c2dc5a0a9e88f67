// Stand-in for the Citrix ICA client ActiveX control and its Windows Forms wrapper (AxWFICALib).
// There is no ActiveX here and no ICA is spoken: the control opens a plain TCP connection to the
// address and port it is given and reports what really happened through its events; it shows a
// plain panel with the address, the state and the scaling.
namespace AxWFICALib
{
    using System;
    using System.Drawing;
    using System.Net.Sockets;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Why a connection ended or could not be made.
    /// </summary>
    public enum ICADisconnectReason
    {
        /// <summary>Disconnect was called.</summary>
        User,
        /// <summary>The server closed the connection, or receiving from it failed.</summary>
        Server,
        /// <summary>The connection could not be opened (address not found, refused, unreachable).</summary>
        ConnectFailed
    }

    /// <summary>
    /// Arguments of OnDisconnect: the reason and the message of the underlying failure.
    /// </summary>
    public class AxICAClientDisconnectEvent : EventArgs
    {
        public readonly ICADisconnectReason Reason;
        public readonly string Message;

        public AxICAClientDisconnectEvent(ICADisconnectReason reason, string message)
        {
            Reason = reason;
            Message = message;
        }
    }

    public delegate void AxICAClientDisconnectEventHandler(object sender, AxICAClientDisconnectEvent e);

    /// <summary>
    /// The ICA client control. Connect opens the TCP connection in the background and raises the
    /// events on the thread that called Connect (the UI thread): OnConnect once the connection is
    /// open; OnDisconnect with a reason when it cannot be opened, when the server closes it, or
    /// after Disconnect closed it.
    /// </summary>
    public class AxICAClient : Control
    {
        private string                  m_address       = string.Empty;
        private int                     m_icaPortNumber = 1494;
        /// <summary>
        /// The open or opening connection; null when not connected.
        /// </summary>
        private TcpClient               m_tcpClient;
        private SynchronizationContext  m_context;
        private bool                    m_connected;
        private string                  m_status        = "Not connected";
        private bool                    m_scaling;
        private bool                    m_scaleToFit;

        public event EventHandler OnConnect;
        public event AxICAClientDisconnectEventHandler OnDisconnect;

        public AxICAClient()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.AppWorkspace;
        }

        /// <summary>
        /// Host name or IP address of the server.
        /// </summary>
        public string Address
        {
            get { return m_address; }
            set { m_address = value; Invalidate(); }
        }

        /// <summary>
        /// TCP port of the server; 1494 unless set.
        /// </summary>
        public int ICAPortNumber
        {
            get { return m_icaPortNumber; }
            set { m_icaPortNumber = value; }
        }

        /// <summary>
        /// Scales the session with the current scaling mode.
        /// </summary>
        public void ScaleEnable()
        {
            m_scaling = true;
            Invalidate();
        }

        /// <summary>
        /// Shows the session in its own size.
        /// </summary>
        public void ScaleDisable()
        {
            m_scaling = false;
            Invalidate();
        }

        /// <summary>
        /// The scaling mode becomes: scaled to fit the control.
        /// </summary>
        public void ScaleToFit()
        {
            m_scaleToFit = true;
            Invalidate();
        }

        /// <summary>
        /// True only while the connection is open.
        /// </summary>
        public bool IsConnected()
        {
            return m_connected;
        }

        /// <summary>
        /// Starts connecting to Address on ICAPortNumber and returns at once.
        /// </summary>
        public void Connect()
        {
            if (m_tcpClient != null)
            {
                throw new InvalidOperationException("The client is already connected or connecting.");
            }
            if (string.IsNullOrEmpty(m_address))
            {
                throw new InvalidOperationException("No address is set.");
            }
            TcpClient client = new TcpClient();
            string address = m_address;
            int port = m_icaPortNumber;
            m_tcpClient = client;
            m_context = SynchronizationContext.Current;
            SetState(false, "Connecting to port " + port + " ...");
            ThreadPool.QueueUserWorkItem(delegate { Run(client, address, port); });
        }

        /// <summary>
        /// Closes the connection; OnDisconnect follows with reason User. Does nothing when not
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
            SetState(false, "Disconnected");
            Post(delegate { RaiseDisconnect(ICADisconnectReason.User, "Disconnected by the user."); });
        }

        /// <summary>
        /// Runs on a pool thread: opens the connection, then waits until it ends. Data from the
        /// server is read and dropped, as no ICA is spoken.
        /// </summary>
        private void Run(TcpClient client, string address, int port)
        {
            try
            {
                client.Connect(address, port);
            }
            catch (Exception ex)
            {
                Post(delegate { Closed(client, ICADisconnectReason.ConnectFailed, ex.Message); });
                return;
            }
            Post(delegate { Opened(client); });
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
                message = ex.Message;
            }
            Post(delegate { Closed(client, ICADisconnectReason.Server, message); });
        }

        private void Opened(TcpClient client)
        {
            // A connection that Disconnect or Dispose gave up meanwhile is not reported.
            if (client != m_tcpClient)
            {
                return;
            }
            SetState(true, "Connected");
            if (OnConnect != null)
            {
                OnConnect(this, EventArgs.Empty);
            }
        }

        private void Closed(TcpClient client, ICADisconnectReason reason, string message)
        {
            if (client != m_tcpClient)
            {
                return;
            }
            m_tcpClient = null;
            client.Close();
            SetState(false, "Disconnected: " + message);
            RaiseDisconnect(reason, message);
        }

        private void RaiseDisconnect(ICADisconnectReason reason, string message)
        {
            if (!IsDisposed && OnDisconnect != null)
            {
                OnDisconnect(this, new AxICAClientDisconnectEvent(reason, message));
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

        private void SetState(bool connected, string status)
        {
            m_connected = connected;
            m_status = status;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string scaling = "Scaling " + (m_scaling ? (m_scaleToFit ? "to fit" : "on") : "off");
            TextRenderer.DrawText(e.Graphics, m_address + Environment.NewLine + m_status + Environment.NewLine + scaling, Font, ClientRectangle, ForeColor,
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
    }
}

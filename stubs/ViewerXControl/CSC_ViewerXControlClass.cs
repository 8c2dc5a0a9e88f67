// Stand-in for the VNC viewer ActiveX control (the coclass behind ViewerX.INorneLorVNCViewer2,
// scvncctrl.dll). There is no ActiveX here and no VNC (RFB) is spoken: the control opens a plain
// TCP connection to the server and port it is given and reports what really happened through
// the viewer's methods and its _INorneLorVNCViewerEvents; it shows a plain panel with the server
// address. Whatever needs the remote screen or the VNC protocol throws NotSupportedException.
namespace ViewerX
{
	using System;
	using System.Drawing;
	using System.Net.Sockets;
	using System.Threading;
	using System.Windows.Forms;

	/// <summary>
	/// The VNC viewer control. ConnectAsync/ConnectAsyncEx open the connection in the background
	/// and raise the events on the thread that called them (the UI thread); Connect/ConnectEx
	/// return once it is open or has failed. Connected is raised only for an open connection;
	/// Disconnected when it cannot be opened (DisconnectReason tells why), when the server closes
	/// it, or after Disconnect.
	/// </summary>
	public class CSC_ViewerXControlClass : Control, INorneLorVNCViewer2
	{
		private string					m_serverIP			= string.Empty;
		private int						m_serverPort		= 5900;
		private string					m_password			= string.Empty;
		private bool					m_viewOnly;
		private ScreenStretchMode		m_stretchMode		= ScreenStretchMode.SSM_NONE;
		private bool					m_dormant;
		private string					m_disconnectReason	= string.Empty;
		/// <summary>
		/// The open or opening connection; null when disconnected.
		/// </summary>
		private TcpClient				m_tcpClient;
		private SynchronizationContext	m_context;
		private VncConnectionState		m_state				= VncConnectionState.VCS_DISCONNECTED;
		private long					m_bytesReceived;

		public event _INorneLorVNCViewerEvents_ConnectingEventHandler Connecting;
		public event _INorneLorVNCViewerEvents_ConnectedEventHandler Connected;
		public event _INorneLorVNCViewerEvents_DisconnectedEventHandler Disconnected;

		public CSC_ViewerXControlClass()
		{
			SetStyle(ControlStyles.ResizeRedraw, true);
			BackColor = SystemColors.AppWorkspace;
		}

		#region Properties
		public string ServerIP
		{
			get { return m_serverIP; }
			set { m_serverIP = value; Invalidate(); }
		}

		public int ServerPort
		{
			get { return m_serverPort; }
			set { m_serverPort = value; }
		}

		public string Password
		{
			get { return m_password; }
			set { m_password = value; }
		}

		public bool ViewOnly
		{
			get { return m_viewOnly; }
			set { m_viewOnly = value; }
		}

		public ScreenStretchMode StretchMode
		{
			get { return m_stretchMode; }
			set { m_stretchMode = value; }
		}

		/// <summary>
		/// Why the last connection ended: empty after Disconnect, otherwise the failure or
		/// "The server closed the connection.".
		/// </summary>
		public string DisconnectReason
		{
			get { return m_disconnectReason; }
		}
		#endregion

		#region Connection
		public void Connect()
		{
			ConnectEx(m_serverIP, m_serverPort, m_password);
		}

		public void ConnectEx(string strIP, int nPort, string strPassword)
		{
			TcpClient client = Start(strIP, nPort, strPassword);
			try
			{
				client.Connect(strIP, nPort);
			}
			catch (Exception ex)
			{
				Closed(client, ex.Message);
				return;
			}
			Opened(client);
		}

		public void ConnectAsync()
		{
			ConnectAsyncEx(m_serverIP, m_serverPort, m_password);
		}

		public void ConnectAsyncEx(string strIP, int nPort, string strPassword)
		{
			TcpClient client = Start(strIP, nPort, strPassword);
			ThreadPool.QueueUserWorkItem(delegate
			{
				try
				{
					client.Connect(strIP, nPort);
				}
				catch (Exception ex)
				{
					Post(delegate { Closed(client, ex.Message); });
					return;
				}
				Post(delegate { Opened(client); });
			});
		}

		/// <summary>
		/// Closes the connection; Disconnected follows. Does nothing when disconnected.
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
			m_disconnectReason = string.Empty;
			SetState(VncConnectionState.VCS_DISCONNECTED);
			Post(delegate { RaiseDisconnected(); });
		}

		public VncConnectionState GetConnectionState()
		{
			return m_state;
		}

		/// <summary>
		/// The stand-in sends nothing to the server.
		/// </summary>
		public ulong GetBytesSent()
		{
			return 0;
		}

		public ulong GetBytesReceived()
		{
			return (ulong)Interlocked.Read(ref m_bytesReceived);
		}

		public void SetDormant(bool bDormant)
		{
			m_dormant = bDormant;
		}

		public bool IsDormant()
		{
			return m_dormant;
		}

		private TcpClient Start(string strIP, int nPort, string strPassword)
		{
			if (m_tcpClient != null)
			{
				throw new InvalidOperationException("The viewer is already connected or connecting.");
			}
			if (string.IsNullOrEmpty(strIP))
			{
				throw new InvalidOperationException("No server address is set.");
			}
			m_serverIP = strIP;
			m_serverPort = nPort;
			m_password = strPassword;
			m_tcpClient = new TcpClient();
			m_context = SynchronizationContext.Current;
			Interlocked.Exchange(ref m_bytesReceived, 0);
			SetState(VncConnectionState.VCS_CONNECTING);
			if (Connecting != null)
			{
				Connecting();
			}
			return m_tcpClient;
		}

		private void Opened(TcpClient client)
		{
			// A connection that Disconnect or Dispose gave up meanwhile is not reported.
			if (client != m_tcpClient)
			{
				return;
			}
			SetState(VncConnectionState.VCS_CONNECTED);
			if (Connected != null)
			{
				Connected();
			}
			ThreadPool.QueueUserWorkItem(delegate { Receive(client); });
		}

		/// <summary>
		/// Runs on a pool thread until the connection ends; the data is counted, not interpreted.
		/// </summary>
		private void Receive(TcpClient client)
		{
			string reason = "The server closed the connection.";
			try
			{
				byte[] buffer = new byte[4096];
				int count;
				while ((count = client.GetStream().Read(buffer, 0, buffer.Length)) > 0)
				{
					Interlocked.Add(ref m_bytesReceived, count);
				}
			}
			catch (Exception ex)
			{
				reason = ex.Message;
			}
			Post(delegate { Closed(client, reason); });
		}

		private void Closed(TcpClient client, string reason)
		{
			if (client != m_tcpClient)
			{
				return;
			}
			m_tcpClient = null;
			client.Close();
			m_disconnectReason = reason;
			SetState(VncConnectionState.VCS_DISCONNECTED);
			RaiseDisconnected();
		}

		private void RaiseDisconnected()
		{
			if (!IsDisposed && Disconnected != null)
			{
				Disconnected();
			}
		}

		/// <summary>
		/// Runs the callback on the thread that started the connection; without a synchronization
		/// context there (no UI), on the calling thread.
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

		private void SetState(VncConnectionState state)
		{
			m_state = state;
			Invalidate();
		}
		#endregion

		#region Not available without the VNC protocol
		public void SendCAD() { throw NotAvailable("SendCAD"); }
		public void RequestRefresh() { throw NotAvailable("RequestRefresh"); }
		public void ShowConnectionInfo() { throw NotAvailable("ShowConnectionInfo"); }
		public int GetScreenBitmapScaled(int nWidth, int nHeight) { throw NotAvailable("GetScreenBitmapScaled"); }
		public void Listen() { throw NotAvailable("Listen"); }
		public void ListenEx(int Port) { throw NotAvailable("ListenEx"); }
		public void StopListen() { throw NotAvailable("StopListen"); }
		public void OpenFileTransfer() { throw NotAvailable("OpenFileTransfer"); }
		public void SendCtrlEsq() { throw NotAvailable("SendCtrlEsq"); }
		public void OpenChat() { throw NotAvailable("OpenChat"); }
		public void SendCustomKey(int keyCode) { throw NotAvailable("SendCustomKey"); }
		public void SelectSingleWindow(bool bSelect) { throw NotAvailable("SelectSingleWindow"); }
		public void SwitchMultiMonitor() { throw NotAvailable("SwitchMultiMonitor"); }
		public void SendCustomKeyEx(int keyCode, bool bKeyDownEvent) { throw NotAvailable("SendCustomKeyEx"); }

		private static NotSupportedException NotAvailable(string member)
		{
			return new NotSupportedException(member + " needs the VNC viewer ActiveX, which this machine does not have.");
		}
		#endregion

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			string status = m_state == VncConnectionState.VCS_CONNECTED ? "Connected"
				: m_state == VncConnectionState.VCS_CONNECTING ? "Connecting ..."
				: m_disconnectReason.Length > 0 ? "Disconnected: " + m_disconnectReason : "Not connected";
			TextRenderer.DrawText(e.Graphics, m_serverIP + Environment.NewLine + status, Font, ClientRectangle, ForeColor,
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

using System;
using System.Windows.Forms;
using AxViewerX;
using prileno.jalraLiaCommonLib.Dialogs;
using prileno.jalraLiaCommonLib.Interfaces;
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Controls
{
	/// <summary>
	/// Client control of VNC connections. It hosts the VNC viewer control, hands it the server,
	/// port, password and view settings of the connection and passes its connect and disconnect
	/// events on.
	/// </summary>
	public class VNCClientControl : ClientControlBase, IClientControl
	{
		#region Private Members

		private System.ComponentModel.IContainer components = null;
		private AxCSC_ViewerXControl axViewerX;

		private VNCAutoSizeMode m_AutoSizeMode;
		/// <summary>
		/// Size of the server's desktop once the viewer has reported it; zero before.
		/// </summary>
		private int m_ServerWidth;
		private int m_ServerHeight;

		#endregion

		#region Constructor

		public VNCClientControl()
		{
			InitializeComponent();

			axViewerX.OnConnectedEvent += new EventHandler(axViewerX_OnConnectedEvent);
			axViewerX.OnDisconnected += new EventHandler(axViewerX_OnDisconnected);
			axViewerX.OnServerDimension += new _INorneLorVNCViewerEvents_ServerDimensionEventHandler(axViewerX_OnServerDimension);
		}

		#endregion

		#region Static Members

		/// <summary>
		/// Version of the VNC viewer control, or null when it cannot be loaded.
		/// </summary>
		public static string GetVersion()
		{
			try
			{
				return typeof(AxCSC_ViewerXControl).Assembly.GetName().Version.ToString();
			}
			catch (Exception)
			{
				return null;
			}
		}

		#endregion

		#region IClientControl Members

		/// <summary>
		/// Hands the connection's data to the viewer and starts connecting. Returns false when there
		/// is no computer name, when the password prompt is cancelled or when the viewer refuses to
		/// start; otherwise OnConnected or OnDisconnected follow.
		/// </summary>
		public bool Connect(ConnectionParams connParams, CredentialsParams credParams)
		{
			if (String.IsNullOrEmpty(connParams.GeneralParams.ServerName))
			{
				MessageHandler.ShowMessage(Properties.Resources.MessageBox_Warning_NoComputerName, MessageTypes.Warning);
				return false;
			}

			string password;
			if (!LoginDialog.GetPassword(credParams, out password))
			{
				return false;
			}

			m_ServerWidth = 0;
			m_ServerHeight = 0;
			ViewOnly = connParams.VNCParams.ViewOnly;
			AutoSizeMode = connParams.VNCParams.AutoSizeMode;

			try
			{
				axViewerX.ConnectAsyncEx(connParams.GeneralParams.ServerName, int.Parse(connParams.VNCParams.Port), password);
			}
			catch (InvalidOperationException ex)
			{
				MessageHandler.ShowMessage(ex.Message, MessageTypes.Error, ex, true);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Closes the connection; OnDisconnected follows once the viewer has closed it.
		/// </summary>
		public void Disconnect()
		{
			axViewerX.Disconnect();
		}

		/// <summary>
		/// The server's desktop width once the viewer reported it, else the control's width.
		/// </summary>
		public override int DesktopWidth
		{
			get { return m_ServerWidth > 0 ? m_ServerWidth : ClientSize.Width; }
		}

		public override int DesktopHeight
		{
			get { return m_ServerHeight > 0 ? m_ServerHeight : ClientSize.Height; }
		}

		#endregion

		#region Public Members

		/// <summary>
		/// Input is not sent to the server while this is set.
		/// </summary>
		public bool ViewOnly
		{
			get { return axViewerX.ViewOnly; }
			set { axViewerX.ViewOnly = value; }
		}

		/// <summary>
		/// How the remote screen is fitted into the control.
		/// </summary>
		public new VNCAutoSizeMode AutoSizeMode
		{
			get { return m_AutoSizeMode; }
			set
			{
				m_AutoSizeMode = value;
				switch (value)
				{
					case VNCAutoSizeMode.FreeAutoSize:
						axViewerX.StretchMode = ViewerX.ScreenStretchMode.SSM_FREE;
						break;
					case VNCAutoSizeMode.AspectAutoSize:
						axViewerX.StretchMode = ViewerX.ScreenStretchMode.SSM_ASPECT;
						break;
					case VNCAutoSizeMode.NoAutoSize:
						axViewerX.StretchMode = ViewerX.ScreenStretchMode.SSM_NONE;
						break;
				}
			}
		}

		public void OpenChat()
		{
			try
			{
				axViewerX.OpenChat();
			}
			catch (NotSupportedException)
			{
				MessageHandler.ShowMessage(Properties.Resources.MessageBox_VNCChatNotSupported, MessageTypes.Warning);
			}
		}

		public void OpenFileTransfer()
		{
			try
			{
				axViewerX.OpenFileTransfer();
			}
			catch (NotSupportedException)
			{
				MessageHandler.ShowMessage(Properties.Resources.MessageBox_VNCFileTransferNotSupported, MessageTypes.Warning);
			}
		}

		public void SwitchMonitor()
		{
			try
			{
				axViewerX.SwitchMultiMonitor();
			}
			catch (NotSupportedException)
			{
				MessageHandler.ShowMessage(Properties.Resources.MessageBox_VNCMultiMonitorNotSupported, MessageTypes.Warning);
			}
		}

		/// <summary>
		/// Asks the server to send the whole screen again.
		/// </summary>
		public void RefreshScreen()
		{
			try
			{
				axViewerX.RequestRefresh();
			}
			catch (NotSupportedException ex)
			{
				MessageHandler.ShowMessage(ex.Message, MessageTypes.Warning);
			}
		}

		public void SendCtrlAltDel()
		{
			try
			{
				axViewerX.SendCAD();
			}
			catch (NotSupportedException ex)
			{
				MessageHandler.ShowMessage(ex.Message, MessageTypes.Warning);
			}
		}

		public void SendCtrlEsc()
		{
			try
			{
				axViewerX.SendCtrlEsq();
			}
			catch (NotSupportedException ex)
			{
				MessageHandler.ShowMessage(ex.Message, MessageTypes.Warning);
			}
		}

		#endregion

		#region Private Methods

		private void axViewerX_OnConnectedEvent(object sender, EventArgs e)
		{
			RaiseConnected();
		}

		/// <summary>
		/// A connection that ended with a reason (it could not be made, or the server closed it) is
		/// reported to the user before the container is told; after Disconnect the reason is
		/// empty.
		/// </summary>
		private void axViewerX_OnDisconnected(object sender, EventArgs e)
		{
			if (!String.IsNullOrEmpty(axViewerX.DisconnectReason))
			{
				MessageHandler.ShowMessage(axViewerX.DisconnectReason, MessageTypes.Warning);
			}

			RaiseDisconnected();
		}

		private void axViewerX_OnServerDimension(object sender, _INorneLorVNCViewerEvents_ServerDimensionEvent e)
		{
			m_ServerWidth = e.nWidth;
			m_ServerHeight = e.nHeight;
		}

		#endregion

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.axViewerX = new AxViewerX.AxCSC_ViewerXControl();
			((System.ComponentModel.ISupportInitialize)(this.axViewerX)).BeginInit();
			this.SuspendLayout();
			// 
			// axViewerX
			// 
			this.axViewerX.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axViewerX.Location = new System.Drawing.Point(0, 0);
			this.axViewerX.Name = "axViewerX";
			this.axViewerX.Size = new System.Drawing.Size(513, 471);
			this.axViewerX.TabIndex = 0;
			// 
			// VNCClientControl
			// 
			this.Controls.Add(this.axViewerX);
			this.Name = "VNCClientControl";
			this.Size = new System.Drawing.Size(513, 471);
			((System.ComponentModel.ISupportInitialize)(this.axViewerX)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}

using System;
using System.Drawing;
using System.Windows.Forms;
using AxMSTSCLib;
using prileno.jalraLiaCommonLib.Dialogs;
using prileno.jalraLiaCommonLib.Interfaces;
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Controls
{
	/// <summary>
	/// Client control of RDP connections. It hosts the Remote Desktop client control, hands it the
	/// server, port, logon data and start program of the connection and passes its connect and
	/// disconnect events on.
	/// </summary>
	public class RdpClientControl : SizedClientControl, IClientControl
	{
		#region Constants

		/// <summary>
		/// Disconnect reasons of the client control that need no message: Disconnect was called, or
		/// the server ended the session.
		/// </summary>
		private const int DISC_LOCAL				= 1;
		private const int DISC_REMOTE_BY_SERVER		= 3;
		/// <summary>
		/// Receiving from the server failed: the connection was closed under the session.
		/// </summary>
		private const int DISC_SOCKET_RECV_FAILED	= 1028;

		#endregion

		#region Private Members

		private System.ComponentModel.IContainer components = null;
		private AxMsRdpClientNotSafeForScripting axMsRdpClient;

		#endregion

		#region Constructor

		public RdpClientControl()
		{
			InitializeComponent();

			axMsRdpClient.OnConnected += new EventHandler(axMsRdpClient_OnConnected);
			axMsRdpClient.OnDisconnected += new IMsTscAxEvents_OnDisconnectedEventHandler(axMsRdpClient_OnDisconnected);
		}

		#endregion

		#region Static Members

		/// <summary>
		/// Version of the Remote Desktop client control, or null when it cannot be loaded.
		/// </summary>
		public static string GetVersion()
		{
			try
			{
				return typeof(AxMsRdpClient).Assembly.GetName().Version.ToString();
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// True when the client control offers network level authentication (a CredSSP setting
		/// among its advanced settings).
		/// </summary>
		public static bool SupportsNLA
		{
			get
			{
				return typeof(MSTSCLib.IMsRdpClientAdvancedSettings).GetProperty("EnableCredSspSupport") != null;
			}
		}

		#endregion

		#region IClientControl Members

		/// <summary>
		/// Hands the connection's data to the client control and starts connecting. Returns false
		/// when there is no computer name, when the password prompt is cancelled or when the client
		/// refuses to start; otherwise OnConnected or OnDisconnected follow.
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

			SetDesktopSize(connParams.GeneralParams);
			SmartSize = connParams.RDPParams.SmartSizing;

			axMsRdpClient.Server = connParams.GeneralParams.ServerName;
			axMsRdpClient.AdvancedSettings2.RDPPort = int.Parse(connParams.RDPParams.Port);
			axMsRdpClient.AdvancedSettings2.ConnectToServerConsole = connParams.RDPParams.Console;
			if (credParams != null)
			{
				axMsRdpClient.UserName = credParams.UserName;
				// Local accounts of the server are named with the server as domain.
				axMsRdpClient.Domain = credParams.UseLocalComputer ? connParams.GeneralParams.ServerName : credParams.Domain;
				axMsRdpClient.AdvancedSettings2.ClearTextPassword = password;
			}
			if (connParams.RDPAdvancedParams.UseStartProgram)
			{
				axMsRdpClient.SecuredSettings.StartProgram = connParams.RDPAdvancedParams.StartProgram;
				axMsRdpClient.SecuredSettings.WorkDir = connParams.RDPAdvancedParams.WorkDir;
			}

			try
			{
				axMsRdpClient.Connect();
			}
			catch (InvalidOperationException ex)
			{
				MessageHandler.ShowMessage(Properties.Resources.MessageBox_Warning_RDPClient_Fatal_Error, MessageTypes.Error, ex, true);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Closes the session; OnDisconnected follows once the client has closed it.
		/// </summary>
		public void Disconnect()
		{
			axMsRdpClient.Disconnect();
		}

		#endregion

		#region Public Members

		/// <summary>
		/// The session spans all monitors: its desktop becomes the whole virtual screen.
		/// </summary>
		public void Span()
		{
			m_DesktopWidth = SystemInformation.VirtualScreen.Width;
			m_DesktopHeight = SystemInformation.VirtualScreen.Height;
		}

		#endregion

		#region Private Methods

		protected override void ApplySmartSize()
		{
			axMsRdpClient.AdvancedSettings2.SmartSizing = SmartSize;
		}

		private void axMsRdpClient_OnConnected(object sender, EventArgs e)
		{
			RaiseConnected();
		}

		/// <summary>
		/// A session that ended for another reason than Disconnect or the server is reported to
		/// the user before the container is told.
		/// </summary>
		private void axMsRdpClient_OnDisconnected(object sender, IMsTscAxEvents_OnDisconnectedEvent e)
		{
			if (e.discReason == DISC_SOCKET_RECV_FAILED)
			{
				MessageHandler.ShowMessage(Properties.Resources.MessageBox_Warning_RDPClient_Disconnect_SocketClosedError, MessageTypes.Warning);
			}
			else if (e.discReason != DISC_LOCAL && e.discReason != DISC_REMOTE_BY_SERVER)
			{
				MessageHandler.ShowMessage(Properties.Resources.MessageBox_Warning_RDPClient_Disconnect_Error, MessageTypes.Warning, "Disconnect reason: " + e.discReason, false);
			}

			RaiseDisconnected();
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
			this.axMsRdpClient = new AxMSTSCLib.AxMsRdpClientNotSafeForScripting();
			((System.ComponentModel.ISupportInitialize)(this.axMsRdpClient)).BeginInit();
			this.SuspendLayout();
			// 
			// axMsRdpClient
			// 
			this.axMsRdpClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axMsRdpClient.Location = new System.Drawing.Point(0, 0);
			this.axMsRdpClient.Name = "axMsRdpClient";
			this.axMsRdpClient.Size = new System.Drawing.Size(513, 471);
			this.axMsRdpClient.TabIndex = 0;
			// 
			// RdpClientControl
			// 
			this.Controls.Add(this.axMsRdpClient);
			this.Name = "RdpClientControl";
			this.Size = new System.Drawing.Size(513, 471);
			((System.ComponentModel.ISupportInitialize)(this.axMsRdpClient)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}

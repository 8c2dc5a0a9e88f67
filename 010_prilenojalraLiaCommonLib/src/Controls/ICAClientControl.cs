using System;
using System.Drawing;
using System.Windows.Forms;
using AxWFICALib;
using prileno.jalraLiaCommonLib.Interfaces;
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Controls
{
	/// <summary>
	/// Client control of ICA connections. It hosts the ICA client control, hands it the address and
	/// port of the connection and passes its connect and disconnect events on.
	/// </summary>
	public class ICAClientControl : SizedClientControl, IClientControl
	{
		#region Private Members

		private System.ComponentModel.IContainer components = null;
		private AxICAClient axICAClient;

		#endregion

		#region Constructor

		public ICAClientControl()
		{
			InitializeComponent();

			axICAClient.OnConnect += new EventHandler(axICAClient_OnConnect);
			axICAClient.OnDisconnect += new AxICAClientDisconnectEventHandler(axICAClient_OnDisconnect);
		}

		#endregion

		#region Static Members

		/// <summary>
		/// Version of the ICA client control, or null when it cannot be loaded.
		/// </summary>
		public static string GetVersion()
		{
			try
			{
				return typeof(AxICAClient).Assembly.GetName().Version.ToString();
			}
			catch (Exception)
			{
				return null;
			}
		}

		#endregion

		#region IClientControl Members

		/// <summary>
		/// Hands the address and port to the client control and starts connecting. Returns false
		/// when there is no computer name or the client refuses to start; otherwise OnConnected or
		/// OnDisconnected follow. The ICA client asks for the logon itself.
		/// </summary>
		public bool Connect(ConnectionParams connParams, CredentialsParams credParams)
		{
			if (String.IsNullOrEmpty(connParams.GeneralParams.ServerName))
			{
				MessageHandler.ShowMessage(Properties.Resources.MessageBox_Warning_NoComputerName, MessageTypes.Warning);
				return false;
			}

			SetDesktopSize(connParams.GeneralParams);
			SmartSize = connParams.ICAParams.SmartSizing;

			axICAClient.Address = connParams.GeneralParams.ServerName;
			axICAClient.ICAPortNumber = int.Parse(connParams.ICAParams.Port);

			try
			{
				axICAClient.Connect();
			}
			catch (InvalidOperationException ex)
			{
				MessageHandler.ShowMessage(ex.Message, MessageTypes.Error, ex, true);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Closes the session; OnDisconnected follows once the client has closed it.
		/// </summary>
		public void Disconnect()
		{
			axICAClient.Disconnect();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Smart sizing scales the session to fit the control.
		/// </summary>
		protected override void ApplySmartSize()
		{
			if (SmartSize)
			{
				axICAClient.ScaleEnable();
				axICAClient.ScaleToFit();
			}
			else
			{
				axICAClient.ScaleDisable();
			}
		}

		private void axICAClient_OnConnect(object sender, EventArgs e)
		{
			RaiseConnected();
		}

		/// <summary>
		/// A connection that could not be made is reported to the user before the container is
		/// told.
		/// </summary>
		private void axICAClient_OnDisconnect(object sender, AxICAClientDisconnectEvent e)
		{
			if (e.Reason == ICADisconnectReason.ConnectFailed)
			{
				MessageHandler.ShowMessage(e.Message, MessageTypes.Warning);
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
			this.axICAClient = new AxWFICALib.AxICAClient();
			this.SuspendLayout();
			// 
			// axICAClient
			// 
			this.axICAClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axICAClient.Location = new System.Drawing.Point(0, 0);
			this.axICAClient.Name = "axICAClient";
			this.axICAClient.Size = new System.Drawing.Size(513, 471);
			this.axICAClient.TabIndex = 0;
			// 
			// ICAClientControl
			// 
			this.Controls.Add(this.axICAClient);
			this.Name = "ICAClientControl";
			this.Size = new System.Drawing.Size(513, 471);
			this.ResumeLayout(false);
		}

		#endregion
	}
}

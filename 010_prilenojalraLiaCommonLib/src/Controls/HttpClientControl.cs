using System;
using System.Windows.Forms;
using prileno.jalraLiaCommonLib.Interfaces;
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Controls
{
	/// <summary>
	/// Client control of HTTP connections: a web browser that opens the connection's web address
	/// and reports every new address through OnUrlChanged.
	/// </summary>
	public class HttpClientControl : ClientControlBase, IClientControl
	{
		#region Private Members

		private System.ComponentModel.IContainer components = null;
		private WebBrowser webBrowser;
		private ConnectionParams m_ConnectionParams;

		#endregion

		#region Constructor

		public HttpClientControl()
		{
			InitializeComponent();

			webBrowser.Navigated += new WebBrowserNavigatedEventHandler(webBrowser_Navigated);
		}

		#endregion

		#region IClientControl Members

		/// <summary>
		/// Opens the connection's web address; the page is on its way once this returns.
		/// </summary>
		public bool Connect(ConnectionParams connParams, CredentialsParams credParams)
		{
			m_ConnectionParams = connParams;
			webBrowser.Navigate(connParams.GeneralParams.MgmtBoardUrl);
			RaiseConnectedLater();
			return true;
		}

		/// <summary>
		/// Stops loading; the document is closed through OnDisconnected.
		/// </summary>
		public void Disconnect()
		{
			webBrowser.Stop();

			RaiseDisconnected();
		}

		#endregion

		#region Public Members

		/// <summary>
		/// The connection this browser was opened for; null before Connect.
		/// </summary>
		public ConnectionParams ConnectionParams
		{
			get { return m_ConnectionParams; }
		}

		/// <summary>
		/// The address of the page shown (empty before the first page); setting it opens that
		/// address.
		/// </summary>
		public string CurrentUrl
		{
			get { return webBrowser.Url != null ? webBrowser.Url.ToString() : String.Empty; }
			set { GoTo(value); }
		}

		public bool CanGoBack
		{
			get { return webBrowser.CanGoBack; }
		}

		public bool CanGoForward
		{
			get { return webBrowser.CanGoForward; }
		}

		public void Back()
		{
			webBrowser.GoBack();
		}

		public void Forward()
		{
			webBrowser.GoForward();
		}

		/// <summary>
		/// Opens the connection's own web address again.
		/// </summary>
		public void Home()
		{
			if (m_ConnectionParams != null)
			{
				GoTo(m_ConnectionParams.GeneralParams.MgmtBoardUrl);
			}
		}

		/// <summary>
		/// Loads the page shown again.
		/// </summary>
		public new void Refresh()
		{
			webBrowser.Refresh();
		}

		public void GoTo(string url)
		{
			webBrowser.Navigate(url);
		}

		#endregion

		#region Private Methods

		private void webBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
		{
			RaiseUrlChanged(e.Url.ToString());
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
			this.webBrowser = new System.Windows.Forms.WebBrowser();
			this.SuspendLayout();
			// 
			// webBrowser
			// 
			this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser.Location = new System.Drawing.Point(0, 0);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.Size = new System.Drawing.Size(513, 471);
			this.webBrowser.TabIndex = 0;
			// 
			// HttpClientControl
			// 
			this.Controls.Add(this.webBrowser);
			this.Name = "HttpClientControl";
			this.Size = new System.Drawing.Size(513, 471);
			this.ResumeLayout(false);
		}

		#endregion
	}
}

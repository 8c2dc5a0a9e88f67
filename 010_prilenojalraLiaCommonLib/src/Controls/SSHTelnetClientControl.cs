using System;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Renci.SshNet;
using prileno.jalraLiaCommonLib.Dialogs;
using prileno.jalraLiaCommonLib.Interfaces;
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Controls
{
	/// <summary>
	/// Built-in client control of SSH and Telnet connections: a plain text terminal. SSH runs
	/// through SSH.NET with the connection's logon, Telnet over a plain TCP connection. What the
	/// server sends is shown (escape sequences left out), keys typed are sent to the server.
	/// </summary>
	public class SSHTelnetClientControl : ClientControlBase, IClientControl
	{
		#region Constants

		/// <summary>
		/// Telnet commands and options used in the option negotiation (RFC 854, 857, 858).
		/// </summary>
		private const byte TELNET_IAC	= 255;
		private const byte TELNET_DONT	= 254;
		private const byte TELNET_DO	= 253;
		private const byte TELNET_WONT	= 252;
		private const byte TELNET_WILL	= 251;
		private const byte TELNET_SB	= 250;
		private const byte TELNET_SE	= 240;
		private const byte OPTION_ECHO	= 1;
		private const byte OPTION_SGA	= 3;

		#endregion

		#region Private Members

		/// <summary>
		/// Control sequences (CSI, OSC and two-character ESC sequences) that a plain text box
		/// cannot show.
		/// </summary>
		private static readonly Regex m_EscapeSequences = new Regex(@"\x1B(\[[0-?]*[ -/]*[@-~]|\][^\x07\x1B]*(\x07|\x1B\\)|[@-Z\\-_])");

		private System.ComponentModel.IContainer components = null;
		private TextBox textBoxTerminal;
		private System.Windows.Forms.Timer timerConnection;

		private bool m_Telnet;
		private SshClient m_SshClient;
		private ShellStream m_ShellStream;
		private TcpClient m_TcpClient;
		private bool m_Connected;
		/// <summary>
		/// The thread that called Connect (the UI thread); what the connection reports is run there.
		/// </summary>
		private SynchronizationContext m_Context;

		#endregion

		#region Constructor

		/// <param name="telnet">true for Telnet, false for SSH</param>
		public SSHTelnetClientControl(bool telnet)
		{
			m_Telnet = telnet;
			InitializeComponent();
		}

		#endregion

		#region Static Members

		/// <summary>
		/// Version of the SSH library, or null when it cannot be loaded.
		/// </summary>
		public static string GetVersion()
		{
			try
			{
				return typeof(SshClient).Assembly.GetName().Version.ToString();
			}
			catch (Exception)
			{
				return null;
			}
		}

		#endregion

		#region IClientControl Members

		/// <summary>
		/// Starts connecting in the background. Returns false when there is no computer name or the
		/// logon prompt is cancelled; otherwise OnConnected or OnDisconnected follow. SSH needs a
		/// user name: without credentials the user is asked for it.
		/// </summary>
		public bool Connect(ConnectionParams connParams, CredentialsParams credParams)
		{
			string host = connParams.GeneralParams.ServerName;
			if (String.IsNullOrEmpty(host))
			{
				MessageHandler.ShowMessage(Properties.Resources.MessageBox_Warning_NoComputerName, MessageTypes.Warning);
				return false;
			}
			m_Context = SynchronizationContext.Current;

			if (m_Telnet)
			{
				int telnetPort = int.Parse(connParams.TelnetParams.Port);
				ThreadPool.QueueUserWorkItem(delegate { ConnectTelnet(host, telnetPort); });
				return true;
			}

			string userName;
			string password;
			if (credParams != null)
			{
				userName = credParams.UserName;
				if (!LoginDialog.GetPassword(credParams, out password))
				{
					return false;
				}
			}
			else
			{
				LoginDialog dialog = new LoginDialog(String.Empty, String.Empty, String.Empty, LoginDialog.ActiveFields.UserName | LoginDialog.ActiveFields.Password);
				if (dialog.ShowDialog() != DialogResult.OK)
				{
					return false;
				}
				userName = dialog.UserName;
				password = dialog.Password;
			}

			int sshPort = int.Parse(connParams.SSHParams.Port);
			ThreadPool.QueueUserWorkItem(delegate { ConnectSsh(host, sshPort, userName, password); });
			return true;
		}

		/// <summary>
		/// Closes the connection; OnDisconnected follows.
		/// </summary>
		public void Disconnect()
		{
			CloseConnection(null);
		}

		#endregion

		#region Public Members

		/// <summary>
		/// Copies the selected text.
		/// </summary>
		public void Copy()
		{
			textBoxTerminal.Copy();
		}

		/// <summary>
		/// Copies the whole terminal text.
		/// </summary>
		public void CopyAll()
		{
			if (textBoxTerminal.TextLength > 0)
			{
				Clipboard.SetText(textBoxTerminal.Text);
			}
		}

		/// <summary>
		/// Sends the text of the clipboard to the server, as if typed.
		/// </summary>
		public void Paste()
		{
			if (Clipboard.ContainsText())
			{
				Send(Clipboard.GetText());
			}
		}

		public void SelectAll()
		{
			textBoxTerminal.SelectAll();
		}

		#endregion

		#region Connection

		/// <summary>
		/// Runs on a pool thread: logs on and opens a shell, then shows what it sends.
		/// </summary>
		private void ConnectSsh(string host, int port, string userName, string password)
		{
			SshClient client = new SshClient(host, port, userName, password);
			try
			{
				client.Connect();
				m_ShellStream = client.CreateShellStream("dumb", 80, 24, 800, 600, 4096);
			}
			catch (Exception ex)
			{
				client.Dispose();
				Post(delegate { ConnectFailed(ex); });
				return;
			}
			m_SshClient = client;
			m_ShellStream.DataReceived += delegate(object sender, Renci.SshNet.Common.ShellDataEventArgs e) { ShowReceived(e.Data, e.Data.Length); };
			Post(Connected);
		}

		/// <summary>
		/// Runs on a pool thread: opens the connection, then reads until the server closes it.
		/// </summary>
		private void ConnectTelnet(string host, int port)
		{
			TcpClient client = new TcpClient();
			try
			{
				client.Connect(host, port);
			}
			catch (Exception ex)
			{
				client.Close();
				Post(delegate { ConnectFailed(ex); });
				return;
			}
			m_TcpClient = client;
			Post(Connected);

			string reason = null;
			try
			{
				NetworkStream stream = client.GetStream();
				byte[] buffer = new byte[4096];
				int count;
				while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
				{
					ShowReceived(buffer, HandleTelnetCommands(stream, buffer, count));
				}
			}
			catch (Exception ex)
			{
				// Disconnect closes the connection under this read; that is no failure.
				if (m_TcpClient == client)
				{
					reason = ex.Message;
				}
			}
			Post(delegate { CloseConnection(reason); });
		}

		/// <summary>
		/// Answers the server's option requests and removes them from the data: only echo and
		/// suppress-go-ahead by the server are accepted, every other option is refused.
		/// Subnegotiations are skipped. Returns the count of data bytes left at the buffer's start.
		/// </summary>
		private int HandleTelnetCommands(NetworkStream stream, byte[] buffer, int count)
		{
			int data = 0;
			int i = 0;
			while (i < count)
			{
				if (buffer[i] != TELNET_IAC || i + 1 >= count)
				{
					buffer[data++] = buffer[i++];
					continue;
				}
				byte command = buffer[i + 1];
				if (command == TELNET_IAC)
				{
					buffer[data++] = TELNET_IAC;
					i += 2;
				}
				else if ((command == TELNET_DO || command == TELNET_DONT || command == TELNET_WILL || command == TELNET_WONT) && i + 2 < count)
				{
					byte option = buffer[i + 2];
					byte answer;
					if (command == TELNET_WILL)
						answer = (option == OPTION_ECHO || option == OPTION_SGA) ? TELNET_DO : TELNET_DONT;
					else if (command == TELNET_DO)
						answer = TELNET_WONT;
					else
						answer = 0;
					if (answer != 0)
					{
						stream.Write(new byte[] { TELNET_IAC, answer, option }, 0, 3);
					}
					i += 3;
				}
				else if (command == TELNET_SB)
				{
					// Skips to the end of the subnegotiation (IAC SE) or of the buffer.
					i += 2;
					while (i < count && !(buffer[i - 1] == TELNET_IAC && buffer[i] == TELNET_SE))
					{
						i++;
					}
					i++;
				}
				else
				{
					i += 2;
				}
			}
			return data;
		}

		private void Connected()
		{
			m_Connected = true;
			timerConnection.Start();
			textBoxTerminal.Focus();

			RaiseConnected();
		}

		private void ConnectFailed(Exception ex)
		{
			MessageHandler.ShowMessage(ex.Message, MessageTypes.Warning);

			RaiseDisconnected();
		}

		/// <summary>
		/// Closes whatever connection is open and tells the container once; a reason is shown to
		/// the user first.
		/// </summary>
		private void CloseConnection(string reason)
		{
			timerConnection.Stop();
			if (m_SshClient != null)
			{
				m_SshClient.Dispose();
				m_SshClient = null;
				m_ShellStream = null;
			}
			if (m_TcpClient != null)
			{
				TcpClient client = m_TcpClient;
				m_TcpClient = null;
				client.Close();
			}

			if (!m_Connected)
			{
				return;
			}
			m_Connected = false;

			if (reason != null)
			{
				MessageHandler.ShowMessage(reason, MessageTypes.Warning);
			}
			RaiseDisconnected();
		}

		/// <summary>
		/// SSH.NET raises nothing when the shell ends (the user logs out): it disposes the shell
		/// stream, whose Flush then throws. The connection itself is watched as well.
		/// </summary>
		private void timerConnection_Tick(object sender, EventArgs e)
		{
			if (m_SshClient == null)
			{
				return;
			}
			try
			{
				m_ShellStream.Flush();
			}
			catch (ObjectDisposedException)
			{
				CloseConnection(null);
				return;
			}
			if (!m_SshClient.IsConnected)
			{
				CloseConnection(null);
			}
		}

		/// <summary>
		/// Shows received bytes (any thread): escape sequences and bells are left out, line ends
		/// become line breaks and a backspace removes the character before it.
		/// </summary>
		private void ShowReceived(byte[] data, int count)
		{
			string text = m_EscapeSequences.Replace(Encoding.UTF8.GetString(data, 0, count), String.Empty);
			text = text.Replace("\r\n", "\n").Replace("\r", String.Empty).Replace("\a", String.Empty).Replace("\n", Environment.NewLine);
			if (text.Length == 0)
			{
				return;
			}

			Post(delegate
			{
				if (text.IndexOf('\b') < 0)
				{
					textBoxTerminal.AppendText(text);
					return;
				}
				StringBuilder shown = new StringBuilder(textBoxTerminal.Text);
				foreach (char c in text)
				{
					if (c != '\b')
						shown.Append(c);
					else if (shown.Length > 0)
						shown.Length--;
				}
				textBoxTerminal.Text = shown.ToString();
				textBoxTerminal.SelectionStart = textBoxTerminal.TextLength;
				textBoxTerminal.ScrollToCaret();
			});
		}

		/// <summary>
		/// Runs the callback (from any thread) on the thread that called Connect, unless the
		/// control is gone by then; without a synchronization context there, at once.
		/// </summary>
		private void Post(MethodInvoker callback)
		{
			SendOrPostCallback run = delegate
			{
				if (!IsDisposed)
				{
					callback();
				}
			};
			if (m_Context != null)
			{
				m_Context.Post(run, null);
			}
			else
			{
				run(null);
			}
		}

		/// <summary>
		/// Sends text to the server; line breaks are sent as carriage returns, as a terminal does.
		/// </summary>
		private void Send(string text)
		{
			byte[] data = Encoding.UTF8.GetBytes(text.Replace("\r\n", "\r").Replace("\n", "\r"));
			try
			{
				if (m_ShellStream != null)
				{
					m_ShellStream.Write(data, 0, data.Length);
					m_ShellStream.Flush();
				}
				else if (m_TcpClient != null)
				{
					m_TcpClient.GetStream().Write(data, 0, data.Length);
				}
			}
			catch (Exception ex)
			{
				CloseConnection(ex.Message);
			}
		}

		/// <summary>
		/// Typed characters go to the server, which echoes what is to be shown.
		/// </summary>
		private void textBoxTerminal_KeyPress(object sender, KeyPressEventArgs e)
		{
			e.Handled = true;
			if (m_Connected)
			{
				Send(e.KeyChar.ToString());
			}
		}

		#endregion

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				CloseConnection(null);
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.textBoxTerminal = new System.Windows.Forms.TextBox();
			this.timerConnection = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// textBoxTerminal
			// 
			this.textBoxTerminal.BackColor = System.Drawing.Color.Black;
			this.textBoxTerminal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxTerminal.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9.75F);
			this.textBoxTerminal.ForeColor = System.Drawing.Color.Silver;
			this.textBoxTerminal.Location = new System.Drawing.Point(0, 0);
			this.textBoxTerminal.MaxLength = 0;
			this.textBoxTerminal.Multiline = true;
			this.textBoxTerminal.Name = "textBoxTerminal";
			this.textBoxTerminal.ReadOnly = true;
			this.textBoxTerminal.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxTerminal.Size = new System.Drawing.Size(513, 471);
			this.textBoxTerminal.TabIndex = 0;
			this.textBoxTerminal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxTerminal_KeyPress);
			// 
			// timerConnection
			// 
			this.timerConnection.Interval = 1000;
			this.timerConnection.Tick += new System.EventHandler(this.timerConnection_Tick);
			// 
			// SSHTelnetClientControl
			// 
			this.Controls.Add(this.textBoxTerminal);
			this.Name = "SSHTelnetClientControl";
			this.Size = new System.Drawing.Size(513, 471);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}

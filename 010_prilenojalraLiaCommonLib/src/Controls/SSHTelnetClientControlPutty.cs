using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using prileno.vCCCommonLib.Configuration;
using prileno.jalraLiaCommonLib.Interfaces;
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib.Controls
{
	/// <summary>
	/// Client control of SSH and Telnet connections that runs PuTTY: Connect starts PuTTY with the
	/// connection's host, port, session and logon; the connection ends when PuTTY exits.
	/// </summary>
	public class SSHTelnetClientControlPutty : ClientControlBase, IClientControl
	{
		#region Private Members

		/// <summary>
		/// The configuration value (appSettings) that names the PuTTY program to run.
		/// </summary>
		private const string PUTTYPATH_CONFIGKEY = "PuttyPath";

		private bool m_Telnet;
		private Process m_PuttyProcess;
		/// <summary>
		/// The thread that called Connect (the UI thread); the end of PuTTY is reported there.
		/// </summary>
		private SynchronizationContext m_Context;

		#endregion

		#region Constructor

		/// <param name="telnet">true for Telnet, false for SSH</param>
		public SSHTelnetClientControlPutty(bool telnet)
		{
			m_Telnet = telnet;
		}

		#endregion

		#region Static Members

		/// <summary>
		/// The PuTTY program: the one the PuttyPath configuration value names, else putty.exe
		/// beside the application.
		/// </summary>
		public static string PuttyPath
		{
			get
			{
				string path = GetXmlConfiguration.GetValueAsString(PUTTYPATH_CONFIGKEY, false);
				if (path == String.Empty)
				{
					path = Path.Combine(Application.StartupPath, "putty.exe");
				}
				return path;
			}
		}

		/// <summary>
		/// Version of PuTTY, or null when it is not found. A program without a version resource is
		/// asked for its version ("putty --version" prints "... Release 0.78").
		/// </summary>
		public static string GetVersion()
		{
			string path = PuttyPath;
			if (!File.Exists(path))
			{
				return null;
			}

			string version = FileVersionInfo.GetVersionInfo(path).FileVersion;
			if (!String.IsNullOrEmpty(version))
			{
				return version;
			}

			try
			{
				ProcessStartInfo startInfo = new ProcessStartInfo(path, "--version");
				startInfo.UseShellExecute = false;
				startInfo.RedirectStandardOutput = true;
				startInfo.CreateNoWindow = true;
				using (Process process = Process.Start(startInfo))
				{
					string output = process.StandardOutput.ReadToEnd();
					process.WaitForExit();
					int release = output.IndexOf("Release ");
					if (release < 0)
					{
						return null;
					}
					return output.Substring(release + 8).Split(new char[] { '\r', '\n' })[0].Trim();
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// True when the PuTTY found is prileno's own build (its version resource names prileno).
		/// </summary>
		public static bool IsPrilenoBuild()
		{
			string path = PuttyPath;
			if (!File.Exists(path))
			{
				return false;
			}

			FileVersionInfo info = FileVersionInfo.GetVersionInfo(path);
			return (info.CompanyName != null && info.CompanyName.IndexOf("prileno", StringComparison.OrdinalIgnoreCase) >= 0)
				|| (info.ProductName != null && info.ProductName.IndexOf("prileno", StringComparison.OrdinalIgnoreCase) >= 0);
		}

		#endregion

		#region IClientControl Members

		/// <summary>
		/// Starts PuTTY for the connection. Returns false when there is no computer name or PuTTY
		/// cannot be started; otherwise OnConnected follows at once and OnDisconnected when PuTTY
		/// exits. A password is handed over only for SSH and only when it is stored; otherwise
		/// PuTTY asks for it.
		/// </summary>
		public bool Connect(ConnectionParams connParams, CredentialsParams credParams)
		{
			if (String.IsNullOrEmpty(connParams.GeneralParams.ServerName))
			{
				MessageHandler.ShowMessage(Properties.Resources.MessageBox_Warning_NoComputerName, MessageTypes.Warning);
				return false;
			}

			StringBuilder args = new StringBuilder(m_Telnet ? "-telnet" : "-ssh");
			string session = m_Telnet ? connParams.TelnetParams.PuTTYSession : connParams.SSHParams.PuTTYSession;
			if (!String.IsNullOrEmpty(session))
			{
				args.Append(" -load \"" + session + "\"");
			}
			args.Append(" -P " + (m_Telnet ? connParams.TelnetParams.Port : connParams.SSHParams.Port));
			if (!m_Telnet)
			{
				if (connParams.SSHParams.Compression)
				{
					args.Append(" -C");
				}
				if (credParams != null && !String.IsNullOrEmpty(credParams.UserName))
				{
					args.Append(" -l \"" + credParams.UserName + "\"");
					if (!credParams.PasswordPrompt && credParams.Password != null)
					{
						args.Append(" -pw \"" + prileno.vSIT2.vSecureIT2.GetClearTextPassword(credParams.Password) + "\"");
					}
				}
			}
			args.Append(" " + connParams.GeneralParams.ServerName);

			m_Context = SynchronizationContext.Current;
			try
			{
				m_PuttyProcess = new Process();
				m_PuttyProcess.StartInfo = new ProcessStartInfo(PuttyPath, args.ToString());
				m_PuttyProcess.EnableRaisingEvents = true;
				m_PuttyProcess.Exited += new EventHandler(PuttyProcess_Exited);
				m_PuttyProcess.Start();
			}
			catch (Exception ex)
			{
				MessageHandler.ShowMessage(Properties.Resources.Message_Warning_PuTTYNotFound, MessageTypes.Error, ex, true);
				m_PuttyProcess = null;
				return false;
			}
			RaiseConnectedLater();
			return true;
		}

		/// <summary>
		/// Ends PuTTY; OnDisconnected follows when it has exited. Without a running PuTTY it follows
		/// at once.
		/// </summary>
		public void Disconnect()
		{
			if (m_PuttyProcess != null && !m_PuttyProcess.HasExited)
			{
				m_PuttyProcess.Kill();
				return;
			}

			RaiseDisconnected();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Exited comes on a worker thread; the container is told on the thread that called
		/// Connect.
		/// </summary>
		private void PuttyProcess_Exited(object sender, EventArgs e)
		{
			SendOrPostCallback raise = delegate
			{
				if (!IsDisposed)
				{
					RaiseDisconnected();
				}
			};
			if (m_Context != null)
			{
				m_Context.Post(raise, null);
			}
			else
			{
				raise(null);
			}
		}

		#endregion
	}
}

using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace prileno.vCCCommonLib.Helper
{
	/// <summary>
	/// Installs the embedded SQL Server Express as the default instance of this computer with its
	/// unattended setup, and lists the SQL Server instances installed here.
	/// </summary>
	public class EmbeddedInstall
	{
		/// <summary>
		/// The instance the express setup creates: the default instance, reached by the computer
		/// name alone.
		/// </summary>
		public static string InstanceName = "MSSQLSERVER";

		private const string INSTANCES_KEY = @"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL";
		private const string SERVER_KEY = @"SOFTWARE\Microsoft\Microsoft SQL Server";

		private string m_SetupFileLocation = Path.Combine(Path.Combine(Directory.GetCurrentDirectory(), "sqlexpress"), "sqlexpr.exe");
		private bool m_DisableNetworkProtocols = true;
		private string m_SysadminPassword = string.Empty;
		private bool m_UseSQLSecurityMode;
		private string m_TargetComputer = Environment.MachineName;
		private bool m_AutostartSQLBrowserService;

		/// <summary>
		/// The express setup program; by default sqlexpress\sqlexpr.exe in the working directory.
		/// </summary>
		public string SetupFileLocation
		{
			get { return m_SetupFileLocation; }
			set { m_SetupFileLocation = value; }
		}

		/// <summary>
		/// If false the instance accepts connections over the network (TCP and named pipes).
		/// </summary>
		public bool DisableNetworkProtocols
		{
			get { return m_DisableNetworkProtocols; }
			set { m_DisableNetworkProtocols = value; }
		}

		/// <summary>
		/// The password of the "sa" login when SQL security mode is used.
		/// </summary>
		public string SysadminPassword
		{
			get { return m_SysadminPassword; }
			set { m_SysadminPassword = value; }
		}

		/// <summary>
		/// If true SQL logins are allowed besides Windows logins (mixed mode).
		/// </summary>
		public bool UseSQLSecurityMode
		{
			get { return m_UseSQLSecurityMode; }
			set { m_UseSQLSecurityMode = value; }
		}

		/// <summary>
		/// The computer to install on; the setup installs on this computer only.
		/// </summary>
		public string TargetComputer
		{
			get { return m_TargetComputer; }
			set { m_TargetComputer = value; }
		}

		public bool AutostartSQLBrowserService
		{
			get { return m_AutostartSQLBrowserService; }
			set { m_AutostartSQLBrowserService = value; }
		}

		/// <summary>
		/// Runs the unattended express setup and waits for it; throws if it cannot run or fails.
		/// </summary>
		public void InstallExpress()
		{
			if (!string.Equals(m_TargetComputer, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
				throw new InvalidOperationException("SQL Server Express can only be installed on this computer, not on '" + m_TargetComputer + "'.");
			if (!File.Exists(m_SetupFileLocation))
				throw new FileNotFoundException("The SQL Server Express setup was not found.", m_SetupFileLocation);

			string arguments = "/qb ADDLOCAL=SQL_Engine INSTANCENAME=" + InstanceName
				+ " DISABLENETWORKPROTOCOLS=" + (m_DisableNetworkProtocols ? "1" : "0")
				+ " SQLBROWSERAUTOSTART=" + (m_AutostartSQLBrowserService ? "1" : "0");
			if (m_UseSQLSecurityMode)
				arguments += " SECURITYMODE=SQL SAPWD=\"" + m_SysadminPassword + "\"";

			ProcessStartInfo startInfo = new ProcessStartInfo(m_SetupFileLocation, arguments);
			startInfo.UseShellExecute = false;
			startInfo.WorkingDirectory = Path.GetDirectoryName(m_SetupFileLocation);
			using (Process setup = Process.Start(startInfo))
			{
				setup.WaitForExit();
				if (setup.ExitCode != 0)
					throw new ApplicationException("The SQL Server Express setup ended with error code " + setup.ExitCode + ".");
			}
		}

		/// <summary>
		/// Fills the arrays with name, version and edition of each SQL Server instance installed
		/// on this computer (as many as fit) and returns how many there are.
		/// </summary>
		public int EnumSQLInstances(ref string[] sqlInstanceList, ref string[] sqlVersionList, ref string[] sqlEditionList)
		{
			using (RegistryKey instancesKey = Registry.LocalMachine.OpenSubKey(INSTANCES_KEY, false))
			{
				if (instancesKey == null)
					return 0;

				string[] instances = instancesKey.GetValueNames();
				for (int i = 0; i < instances.Length && i < sqlInstanceList.Length; i++)
				{
					sqlInstanceList[i] = instances[i];
					string instanceId = Convert.ToString(instancesKey.GetValue(instances[i]));
					using (RegistryKey setupKey = Registry.LocalMachine.OpenSubKey(SERVER_KEY + @"\" + instanceId + @"\Setup", false))
					{
						if (setupKey != null)
						{
							sqlVersionList[i] = Convert.ToString(setupKey.GetValue("Version", string.Empty));
							sqlEditionList[i] = Convert.ToString(setupKey.GetValue("Edition", string.Empty));
						}
					}
				}
				return instances.Length;
			}
		}
	}
}

/*
 * Shuts down or reboots a local or remote Windows machine in one of two ways. The
 * Computer_ShutdownReboot overloads funnel into one path: the argument and parameter-object forms
 * build a small XML document with computername, username, password and reboot. The string form
 * parses it, connects to root\CIMV2 over WMI and calls Win32Shutdown, Reboot or Shutdown on each
 * Win32_OperatingSystem instance. ShutdownRebootComputerWithMessage instead calls
 * InitiateSystemShutdownEx, first opening an IPC$ connection through CNetwork when a user name is
 * given and removing it afterwards; Message and Delay are used only by this second path.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using prileno.CommonLib;
namespace prileno.WinCommonLib.Networking
{
	/// <summary>
	/// Action of CShutdownReboot; the numeric value is written to and read from the reboot
	/// element, where 1 means a reboot.
	/// </summary>
	public enum ServerAction : byte
	{
		Shutdown = 0,
		Reboot = 1
	}

	public class CShutdownRebootParameter
	{
		public string Servername;
		public string Username;
		public string Password;
		public string Message;
		/// <summary>
		/// Seconds passed as the timeout of InitiateSystemShutdownEx, during which Message is
		/// shown; the default is 30.
		/// </summary>
		public int Delay;
		public ServerAction ActionType;

		public CShutdownRebootParameter()
		{
			Servername = string.Empty;
			Username = string.Empty;
			Password = string.Empty;
			Message = string.Empty;
			Delay = 30;
			ActionType = ServerAction.Reboot;
		}
	}



	public class CShutdownReboot
	{
		/// <summary>
		/// Flag bits for Win32Shutdown that are added together: EWX_FORCE + EWX_REBOOT = 6 for a
		/// forced reboot and EWX_FORCE + EWX_POWEROFF = 12 for a forced power-off.
		/// </summary>
		private const long EWX_LOGOFF = 0L;   // 0 
		private const long EWX_SHUTDOWN = 1L;   // 1 
		private const long EWX_REBOOT = 2L;   // 2 
		private const long EWX_FORCE = 4L;   // 4 
		private const long EWX_POWEROFF = 8L;   // 8 
		private const long EWX_FORCEIFHUNG = 10L;
		/// <summary>
		/// Only the highest bit set (int.MinValue), passed as dwReason so the shutdown is marked as
		/// planned.
		/// </summary>
		private const int SHTDN_REASON_FLAG_PLANNED = -2147483648;
		[System.Runtime.InteropServices.DllImport("advapi32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		private static extern bool InitiateSystemShutdownEx(string lpMachineName, string lpMessage, int dwTimeout, bool bForceAppsClosed, bool bRebootAfterShutdown, int dwReason);

		public CShutdownReboot()
		{
		}
		/// <summary>
		/// Wraps the arguments in a CShutdownRebootParameter and delegates; a null user name keeps
		/// the empty default credentials, and Message and Delay keep defaults that the WMI path
		/// does not read.
		/// </summary>
		public static bool Computer_ShutdownReboot(string strServer, string strUsername, string strPassword, ServerAction bytAction)
		{
			var Parameter = new CShutdownRebootParameter();
			bool Computer_ShutdownRebootRet;
			try
			{
				var with_1 = Parameter;
				with_1.Servername = strServer;
				if (strUsername is object)
				{
					with_1.Username = strUsername;
					with_1.Password = strPassword;
				}

				with_1.ActionType = bytAction;
				with_1 = null;
				Computer_ShutdownRebootRet = Computer_ShutdownReboot(Parameter);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				throw ex;
			}

			return Computer_ShutdownRebootRet;
		}

		/// <summary>
		/// Builds a flat document such as
		/// &lt;root&gt;&lt;computername&gt;srv&lt;/computername&gt;&lt;username&gt;u&lt;/username&gt;&lt;password&gt;p&lt;/password&gt;&lt;reboot&gt;1&lt;/reboot&gt;&lt;/root&gt;
		/// and passes its text to the string overload.
		/// </summary>
		public static bool Computer_ShutdownReboot(CShutdownRebootParameter clsParameter)
		{
			var XMLdoc = new System.Xml.XmlDocument();
			bool Computer_ShutdownRebootRet;
			try
			{
				System.Xml.XmlDocument argoXMLdoc = XMLdoc;
				argoXMLdoc.AppendChild(argoXMLdoc.CreateNode(System.Xml.XmlNodeType.Element, "root", string.Empty));
				argoXMLdoc.DocumentElement.AppendChild(argoXMLdoc.CreateNode(System.Xml.XmlNodeType.Element, "computername", string.Empty));
				argoXMLdoc.DocumentElement.LastChild.InnerText = clsParameter.Servername;
				argoXMLdoc.DocumentElement.AppendChild(argoXMLdoc.CreateNode(System.Xml.XmlNodeType.Element, "username", string.Empty));
				argoXMLdoc.DocumentElement.LastChild.InnerText = clsParameter.Username;
				argoXMLdoc.DocumentElement.AppendChild(argoXMLdoc.CreateNode(System.Xml.XmlNodeType.Element, "password", string.Empty));
				argoXMLdoc.DocumentElement.LastChild.InnerText = clsParameter.Password;
				argoXMLdoc.DocumentElement.AppendChild(argoXMLdoc.CreateNode(System.Xml.XmlNodeType.Element, "reboot", string.Empty));
				// The "d" format writes the enum's number, 0 or 1, which the string overload
				// compares with 1.
				argoXMLdoc.DocumentElement.LastChild.InnerText = clsParameter.ActionType.ToString("d");
				Computer_ShutdownRebootRet = Computer_ShutdownReboot(argoXMLdoc.InnerXml);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				throw ex;
			}

			return Computer_ShutdownRebootRet;
		}
		/// <summary>
		/// computername is optional and becomes "." when empty or equal to this machine's name.
		/// username and reboot must be present, as must password for a remote server with a user
		/// name, or the NullReferenceException is rethrown. Every Win32_OperatingSystem row then
		/// receives the action, and the method returns true when no exception occurs.
		/// </summary>
		public static bool Computer_ShutdownReboot(string strParameter)
		{
			System.Management.ManagementObjectCollection.ManagementObjectEnumerator oEnumerator = default;
			bool boolAlt;
			bool Computer_ShutdownRebootRet;
			string[] varrParameters;
			System.Management.ManagementObject moCurrent;
			System.Management.ManagementObjectCollection moMobjs;
			var mobjPath = new System.Management.ManagementPath();
			System.Management.ManagementScope mobjScope;
			var mobjQuery = new System.Management.ObjectQuery("SELECT * FROM Win32_OperatingSystem");
			System.Management.ManagementObjectSearcher mobjSearcher = null;
			var XMLdoc = new System.Xml.XmlDocument();
			XMLdoc.XmlResolver = null;
			moMobjs = null;
			var mgCurrentObject = new System.Management.ManagementObject();
			varrParameters = new string[1];
			try
			{
				System.Xml.XmlDocument argoXMLdoc = XMLdoc;
				argoXMLdoc.LoadXml(strParameter);
				if (argoXMLdoc.SelectSingleNode("//computername") is object)
				{
					if (Operators.CompareString(argoXMLdoc.SelectSingleNode("//computername").InnerText, string.Empty, false) != 0)
					{
						mobjPath.Server = argoXMLdoc.SelectSingleNode("//computername").InnerText;
						if (string.Compare(argoXMLdoc.SelectSingleNode("//computername").InnerText, Environment.MachineName, true) == 0)
						{
							mobjPath.Server = ".";
						}
						else
						{
							mobjPath.Server = argoXMLdoc.SelectSingleNode("//computername").InnerText;
						}
					}
					else
					{
						mobjPath.Server = ".";
					}
				}
				else
				{
					mobjPath.Server = ".";
				}

				argoXMLdoc = null;
				mobjPath.NamespacePath = "root\\CIMV2";
				mobjScope = new System.Management.ManagementScope(mobjPath);
				// Credentials are applied only for a non-empty user name and a remote server, as
				// WMI does not accept them on local connections.
				if (Operators.CompareString(XMLdoc.SelectSingleNode("//username").InnerText, string.Empty, false) != 0)
				{
					if (Operators.CompareString(mobjPath.Server, ".", false) != 0)
					{
						mobjScope.Options.Username = XMLdoc.SelectSingleNode("//username").InnerText;
						mobjScope.Options.Password = XMLdoc.SelectSingleNode("//password").InnerText;
					}
				}

				mobjScope.Options.Impersonation = System.Management.ImpersonationLevel.Impersonate;
				boolAlt = mobjScope.Options.EnablePrivileges;
				mobjScope.Options.EnablePrivileges = true;
				mobjScope.Connect();
				mobjSearcher = new System.Management.ManagementObjectSearcher(mobjScope, mobjQuery);
				moMobjs = mobjSearcher.Get();
				// A reboot value of 1 selects the forced reboot flags 6, any other number the
				// forced power-off flags 12; a non-numeric value throws on conversion.
				if (Conversions.ToByte(XMLdoc.SelectSingleNode("//reboot").InnerText) == 1)
				{
					varrParameters[0] = (EWX_FORCE + EWX_REBOOT).ToString();
				}
				else
				{
					varrParameters[0] = (EWX_FORCE + EWX_POWEROFF).ToString();
				}

				try
				{
					oEnumerator = moMobjs.GetEnumerator();
					while (oEnumerator.MoveNext())
					{
						mgCurrentObject = (System.Management.ManagementObject)oEnumerator.Current;
						mobjScope.Options.EnablePrivileges = true;
						mobjScope.Options.Timeout = new TimeSpan(5000L);
						// The third character of Version picks the call: "5.0.2195" has "0" there
						// and gets Win32Shutdown with the flags, while "6.1.7601" has "1" and gets
						// Reboot or Shutdown; a Version shorter than three characters throws.
						if (Operators.CompareString(mgCurrentObject["Version"].ToString().Substring(2, 1), "0", false) == 0)
						{
							mgCurrentObject.InvokeMethod("Win32Shutdown", varrParameters);
						}
						else if (Conversions.ToByte(XMLdoc.SelectSingleNode("//reboot").InnerText) == 1)
						{
							Computer_ShutdownRebootRet = Convert.ToInt64(RuntimeHelpers.GetObjectValue(mgCurrentObject.InvokeMethod("Reboot", null))) == 0L;
						}
						else
						{
							Computer_ShutdownRebootRet = Convert.ToInt64(RuntimeHelpers.GetObjectValue(mgCurrentObject.InvokeMethod("Shutdown", null))) == 0L;
						}
					}
				}
				finally
				{
					if (oEnumerator is object)
					{
						oEnumerator.Dispose();
					}
				}

				// EnablePrivileges is restored only on this success path, so an exception skips
				// it.
				mobjScope.Options.EnablePrivileges = boolAlt;
				Computer_ShutdownRebootRet = true;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				throw;
			}
			finally
			{
				if (mobjSearcher is object)
				{
					mobjSearcher.Dispose();
				}

				if (moMobjs is object)
				{
					moMobjs.Dispose();
				}

				if (mgCurrentObject is object)
				{
					mgCurrentObject.Dispose();
				}
			}

			return Computer_ShutdownRebootRet;
		}

		/// <summary>
		/// Starts shutdown or reboot of a machine with a message shown before
		/// </summary>
		/// <param name="Parameters">server, credentials, message, delay in seconds and action</param>
		/// <returns>true if the shutdown was initiated</returns>
		public static bool ShutdownRebootComputerWithMessage(CShutdownRebootParameter Parameters)
		{
			bool boolConnectionMade = default;
			bool ShutdownRebootComputerWithMessageRet;
			CConnectionParameters CP = null;
			try
			{
				var with_1 = Parameters;
				// A user name makes the call open an authenticated connection to the server's IPC$
				// share first; a null Username throws here, the constructor default being empty.
				if (with_1.Username.Length > 0)
				{
					CP = new CConnectionParameters();
					var with_2 = CP;
					with_2.Servername = Parameters.Servername;
					with_2.Username = Parameters.Username;
					with_2.Password = Parameters.Password;
					with_2.Servername = Parameters.Servername;
					with_2.ConnectionPath = Parameters.Servername + "\\IPC$";
					with_2 = null;
					// ConnectionError aborts with false, Connected marks the share for removal
					// afterwards, and any other result continues without removing anything.
					switch (CNetwork.NetworkConnection_Create(CP))
					{
						case CNetwork.ConnectionCreateResult.ConnectionError:
							{
								return false;
							}

						case CNetwork.ConnectionCreateResult.Connected:
							{
								boolConnectionMade = true;
								break;
							}
					}
				}

				// Applications are forced to close, the reboot flag follows ActionType, Delay and
				// Message pass through unchanged, and the Win32 result is returned as it is.
				ShutdownRebootComputerWithMessageRet = InitiateSystemShutdownEx(with_1.Servername, with_1.Message, with_1.Delay, true, with_1.ActionType == ServerAction.Reboot, SHTDN_REASON_FLAG_PLANNED);
				// Only a connection this call created is removed, and only after
				// InitiateSystemShutdownEx has returned normally.
				if (boolConnectionMade)
				{
					CNetwork.NetworkConnection_Delete(CP);
				}

				with_1 = null;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				throw;
			}

			return ShutdownRebootComputerWithMessageRet;
		}
	}
}

/*
 * Manages Windows services over WMI on the local machine or a remote one: changing the start mode,
 * starting, stopping, pausing, resuming or restarting, deleting, and asking whether a service
 * runs. Each action has two overloads. The XML-string overload reads elements into a
 * CServiceParameters and delegates to the parameter-object overload, which does the WMI work. That
 * work follows one sequence: resolve the server to "." when it is blank or names this machine,
 * attach credentials only for a remote server, enable impersonation and privileges, connect to
 * root\CIMV2, and query Win32_Service by escaped name. It then acts on the returned rows, and a
 * finally block restores EnablePrivileges and disposes the searcher and collection. The methods
 * are static and keep no state between calls.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace prileno.WinCommonLib.Networking
{
	/// <summary>
	/// Server, credentials and service that the CServices methods act on, with the start mode
	/// or the new state to apply. Defaults: local computer, no credentials.
	/// </summary>
	public class CServiceParameters
	{
		/// <summary>
		/// Empty, null or this machine's own name in any casing makes the WMI methods connect
		/// locally through ".".
		/// </summary>
		public string Servername;
		/// <summary>
		/// Username and Password are applied to the connection only when the resolved server is not
		/// "."; for the local machine they are ignored.
		/// </summary>
		public string Username;
		public string Password;
		/// <summary>
		/// Matched against Win32_Service.Name, the service's key name, not its display name.
		/// </summary>
		public string Servicename;
		/// <summary>
		/// Left unset it is 0, which is no ServiceStartmode member; Service_ChangeStartmode then
		/// takes its default branch and applies Manual.
		/// </summary>
		public CServices.ServiceStartmode Startmode;
		/// <summary>
		/// Left unset it is 0, which matches no case in Service_ChangeState, so that method returns
		/// false without touching the service.
		/// </summary>
		public CServices.ServiceState NewServiceStatus;

		public CServiceParameters()
		{
			Servername = string.Empty;
			Username = string.Empty;
			Password = string.Empty;
			Servicename = string.Empty;
		}
	}

	public class CServices
	{
		/// <summary>
		/// STATEPAUSED is compared with the State property of Win32_Service, while the MODE_
		/// strings are sent as the StartMode argument of ChangeStartMode.
		/// </summary>
		private const string STATEPAUSED = "Paused";
		private const string MODE_AUTOMATIC = "Automatic";
		private const string MODE_MANUAL = "Manual";
		private const string MODE_DEACTIVATE = "Disabled";
		public CServices()
		{
		}
		public enum ServiceStartmode : int
		{
			Automatic = 1,
			Manual = 2,
			Disabled = 3
		}

		/// <summary>
		/// Doubles each backslash and puts a backslash before each single quote so the name stays
		/// one quoted WQL literal: a'b becomes a\'b and x\y becomes x\\y. Null comes back as null,
		/// which string concatenation turns into nothing, so the query then looks for Name = ''.
		/// </summary>
		private static string EscapeWqlValue(string value)
		{
			if (value == null)
			{
				return null;
			}

			return value.Replace("\\", "\\\\").Replace("'", "\\'");
		}

		/// <summary>
		/// Resolves the server, connects, queries Win32_Service by name and calls ChangeStartMode
		/// on the first row whose name matches case-insensitively. Returns true when the WMI
		/// ReturnValue is 0 and false for any other code, and also returns true when no row
		/// matches; connection, query and method failures are rethrown.
		/// </summary>
		public static bool Service_ChangeStartmode(CServiceParameters clsParameters)
		{
			bool Service_ChangeStartmodeRet = default;
			System.Management.ManagementObjectCollection.ManagementObjectEnumerator oEnumerator = default;
			System.Management.ManagementObjectCollection moServices;
			var moConnect = new System.Management.ManagementPath();
			System.Management.ManagementScope msScope = null;
			System.Management.ManagementBaseObject mbMethodParameters;

			System.Management.ObjectQuery moQuery;
			System.Management.ManagementObjectSearcher moSearcher = null;

			moServices = null;
			bool privEnabled = default;
			try
			{
				string strStartmode;
				System.Management.ManagementObject moService;
				var with_1 = clsParameters;
				// A null or whitespace-only name, or this machine's name in any casing, becomes
				// "." so the connection is local; for example "MYPC" on a machine named myPC
				// resolves to ".".
				if (with_1.Servername is object)
				{
					if (with_1.Servername.Trim().Length > 0)
					{
						moConnect.Server = with_1.Servername;
						if (string.Compare(with_1.Servername, Environment.MachineName, true) == 0)
						{
							moConnect.Server = ".";
						}
					}
					else
					{
						moConnect.Server = ".";
					}
				}
				else
				{
					moConnect.Server = ".";
				}

				moConnect.NamespacePath = "root\\CIMV2";
				msScope = new System.Management.ManagementScope(moConnect);
				// Credentials are attached only for a remote server, since WMI refuses explicit
				// user credentials on local connections; an empty or whitespace user name keeps
				// the process identity.
				if (with_1.Username is object)
				{
					if (with_1.Username.Trim().Length > 0)
					{
						if (Operators.CompareString(moConnect.Server, ".", false) != 0)
						{
							msScope.Options.Username = with_1.Username;
							msScope.Options.Password = with_1.Password;
						}
					}
				}

				// The previous EnablePrivileges value is kept in privEnabled so the finally block
				// can put it back after the work is done.
				msScope.Options.Impersonation = System.Management.ImpersonationLevel.Impersonate;
				privEnabled = msScope.Options.EnablePrivileges;
				msScope.Options.EnablePrivileges = true;
				msScope.Connect();
				// The service name passes through EscapeWqlValue before it is placed inside the
				// quoted WQL literal.
				moQuery = new System.Management.ObjectQuery("SELECT * FROM Win32_Service WHERE Name = '" + EscapeWqlValue(with_1.Servicename) + "' ");
				moSearcher = new System.Management.ManagementObjectSearcher(msScope, moQuery);
				moServices = moSearcher.Get();
				with_1 = null;
				// Automatic and Disabled map to their strings; every other value, including an
				// unset 0 or an out-of-range cast, is sent as Manual.
				switch (clsParameters.Startmode)
				{
					case ServiceStartmode.Automatic:
						{
							strStartmode = MODE_AUTOMATIC;
							break;
						}

					case ServiceStartmode.Disabled:
						{
							strStartmode = MODE_DEACTIVATE;
							break;
						}

					default:
						{
							strStartmode = MODE_MANUAL;
							break;
						}
				}

				try
				{
					oEnumerator = moServices.GetEnumerator();
					while (oEnumerator.MoveNext())
					{
						moService = (System.Management.ManagementObject)oEnumerator.Current;
						msScope.Options.EnablePrivileges = true;
						msScope.Options.Timeout = new TimeSpan(5000L);
						// Only a case-insensitive name match is changed, and the first such row
						// returns at once with the result of ChangeStartMode.
						if (string.Compare(moService["Name"].ToString(), clsParameters.Servicename, true) == 0)
						{
							mbMethodParameters = moService.GetMethodParameters("ChangeStartMode");
							mbMethodParameters["StartMode"] = strStartmode;
							mbMethodParameters = moService.InvokeMethod("ChangeStartMode", mbMethodParameters, null);
							// ChangeStartMode reports its outcome in the ReturnValue out
							// parameter; 0 is success, so any other code yields false.
							Service_ChangeStartmodeRet = (Convert.ToInt32(RuntimeHelpers.GetObjectValue(mbMethodParameters["ReturnValue"])) == 0);
							return Service_ChangeStartmodeRet;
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

				// Reached only when no row matched, so an unknown service name still yields true.
				Service_ChangeStartmodeRet = true;
			}
			catch (Exception ex)
			{
				// The exception is recorded for the Visual Basic Err object and then rethrown with
				// its original stack.
				ProjectData.SetProjectError(ex);
				throw;
			}
			finally
			{
				// EnablePrivileges is restored only if Connect succeeded; searcher and result
				// collection are disposed on every path, including the early return from inside
				// the loop.
				if (msScope is object && msScope.IsConnected)
				{
					msScope.Options.EnablePrivileges = privEnabled;
				}

				if (moSearcher is object)
				{
					moSearcher.Dispose();
				}

				if (moServices is object)
				{
					moServices.Dispose();
				}
			}

			return Service_ChangeStartmodeRet;
		}

		/// <summary>
		/// Parses the XML and delegates to the overload above. Elements are found anywhere by name.
		/// computername and user/name are optional, but when user/name exists user/password must
		/// exist too. servicename and a numeric startmode are required, and a missing one raises a
		/// NullReferenceException that is rethrown; for example
		/// &lt;startmode&gt;3&lt;/startmode&gt; selects Disabled.
		/// </summary>
		public static bool Service_ChangeStartmode(string strInfos)
		{
			CServiceParameters Parameters;
			bool Service_ChangeStartmodeRet;
			var XmlDoc = new System.Xml.XmlDocument();
			// With the resolver set to null, no external resources are resolved while the string
			// is loaded.
			XmlDoc.XmlResolver = null;
			Parameters = new CServiceParameters();
			try
			{
				System.Xml.XmlDocument argoXMLdoc = XmlDoc;
				argoXMLdoc.LoadXml(strInfos);
				if (argoXMLdoc.SelectSingleNode("//computername") is object)
				{
					Parameters.Servername = argoXMLdoc.SelectSingleNode("//computername").InnerText;
				}

				if (argoXMLdoc.SelectSingleNode("//user/name") is object)
				{
					Parameters.Username = argoXMLdoc.SelectSingleNode("//user/name").InnerText;
					Parameters.Password = argoXMLdoc.SelectSingleNode("//user/password").InnerText;
				}

				Parameters.Servicename = argoXMLdoc.SelectSingleNode("//servicename").InnerText;
				// The number is cast without a range check, so a value such as 7 reaches the
				// switch and ends up as Manual.
				Parameters.Startmode = (ServiceStartmode)Conversions.ToInteger(XmlDoc.SelectSingleNode("//startmode").InnerText);
				argoXMLdoc = null;
				Service_ChangeStartmodeRet = Service_ChangeStartmode(Parameters);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				throw;
			}
			finally
			{
			}

			return Service_ChangeStartmodeRet;
		}


		/// <summary>
		/// Transition requested from Service_ChangeState; a value outside these makes that method
		/// return false.
		/// </summary>
		public enum ServiceState : int
		{
			Start = 1,
			// Stop
			StopIt = 2,
			Pause = 3,
			// Fortsetzen
			Continues = 4,
			ReStart = 5
		}

		/// <summary>
		/// Applies NewServiceStatus with the same server, credential, privilege and query setup as
		/// Service_ChangeStartmode. Start and StopIt return true without a call when the service is
		/// already in the target state. Pause acts only on a started service that is not paused,
		/// and Continues only on a paused one. ReStart stops a running service, polls until it no
		/// longer reports Started and then starts it; a WMI return code of 0 is the only success.
		/// </summary>
		public static bool Service_ChangeState(CServiceParameters clsParameters)
		{
			bool Service_ChangeStateRet = default;
			System.Management.ManagementObjectCollection.ManagementObjectEnumerator oEnumerator = default;
			System.Management.ManagementObjectCollection moServices;
			var moConnect = new System.Management.ManagementPath();
			System.Management.ManagementScope msScope = null;
			System.Management.ObjectQuery moQuery;
			System.Management.ManagementObjectSearcher moSearcher = null;

			moServices = null;
			bool privEnabled = default;
			try
			{
				DateTime dtmStartTime;
				System.Management.ManagementObject moService;
				// Set only by ReStart after StopService succeeds; it keeps the polling loop after
				// the enumeration running.
				bool DoCheck = false;
				System.Management.ManagementObject moCheck;
				var with_1 = clsParameters;
				if (with_1.Servername is object)
				{
					if (with_1.Servername.Trim().Length > 0)
					{
						moConnect.Server = with_1.Servername;
						if (string.Compare(with_1.Servername, Environment.MachineName, true) == 0)
						{
							moConnect.Server = ".";
						}
					}
					else
					{
						moConnect.Server = ".";
					}
				}
				else
				{
					moConnect.Server = ".";
				}

				moConnect.NamespacePath = "root\\CIMV2";
				msScope = new System.Management.ManagementScope(moConnect);
				if (with_1.Username is object)
				{
					if (with_1.Username.Trim().Length > 0)
					{
						if (Operators.CompareString(moConnect.Server, ".", false) != 0)
						{
							msScope.Options.Username = with_1.Username;
							msScope.Options.Password = with_1.Password;
						}
					}
				}

				msScope.Options.Impersonation = System.Management.ImpersonationLevel.Impersonate;
				privEnabled = msScope.Options.EnablePrivileges;
				msScope.Options.EnablePrivileges = true;
				msScope.Connect();
				moQuery = new System.Management.ObjectQuery("SELECT * FROM Win32_Service WHERE Name = '" + EscapeWqlValue(with_1.Servicename) + "' ");
				moSearcher = new System.Management.ManagementObjectSearcher(msScope, moQuery);
				moServices = moSearcher.Get();
				with_1 = null;
				try
				{
					oEnumerator = moServices.GetEnumerator();
					while (oEnumerator.MoveNext())
					{
						moService = (System.Management.ManagementObject)oEnumerator.Current;
						msScope.Options.EnablePrivileges = true;
						msScope.Options.Timeout = new TimeSpan(5000L);
						// A case that returns ends the method on the current row, while a break
						// only leaves the switch and moves on to the next row.
						switch (clsParameters.NewServiceStatus)
						{
							case ServiceState.Start:
								{
									// Wenn der Dienst bereits gestartet ist: return = true
									if (Conversions.ToBoolean(moService.Properties["Started"].Value) == true)
									{
										Service_ChangeStateRet = true;
									}
									else
									{
										// Already started counts as success; otherwise
										// StartService's return code decides, 0 meaning started.
										Service_ChangeStateRet = Convert.ToInt32(RuntimeHelpers.GetObjectValue(moService.InvokeMethod("StartService", null))) == 0;
									}

									return Service_ChangeStateRet;
								}

							case ServiceState.StopIt:
								{
									// Stop
									if (Conversions.ToBoolean(moService.Properties["Started"].Value) == true)
									{
										// Only a started service is stopped; a stopped one is
										// reported as already in the target state.
										Service_ChangeStateRet = Convert.ToInt32(RuntimeHelpers.GetObjectValue(moService.InvokeMethod("StopService", null))) == 0;
									}
									else
									{
										Service_ChangeStateRet = true;
									}

									return Service_ChangeStateRet;
								}

							case ServiceState.Continues:
								{
									// Fortsetzen
									if (Conversions.ToBoolean(moService.Properties["Started"].Value) == true)
									{
										// Resume is attempted only when State equals "Paused" in a
										// binary comparison; otherwise the switch is left and,
										// with no further rows, the method ends with false.
										if (Operators.CompareString(moService.Properties["State"].Value.ToString(), STATEPAUSED, false) == 0)
										{
											Service_ChangeStateRet = Convert.ToInt32(RuntimeHelpers.GetObjectValue(moService.InvokeMethod("ResumeService", null))) == 0;
											return Service_ChangeStateRet;
										}
									}

									break;
								}

							case ServiceState.Pause:
								{
									// Pause
									if (Conversions.ToBoolean(moService.Properties["Started"].Value) == true)
									{
										// Pause is sent only to a started service whose State is
										// not "Paused"; an already paused or stopped service falls
										// through to the false result.
										if (Operators.CompareString(moService.Properties["State"].Value.ToString(), STATEPAUSED, false) != 0)
										{
											Service_ChangeStateRet = Convert.ToInt32(RuntimeHelpers.GetObjectValue(moService.InvokeMethod("PauseService", null))) == 0;
											return Service_ChangeStateRet;
										}
									}

									break;
								}

							case ServiceState.ReStart:
								{
									// Neu starten
									if (Conversions.ToBoolean(moService.Properties["Started"].Value) == true)
									{
										// A running service is stopped first: success sets DoCheck
										// and leaves the switch so the poll can wait for the stop,
										// and a failed stop returns false at once. A service that
										// is not running is simply started.
										if (Convert.ToInt32(RuntimeHelpers.GetObjectValue(moService.InvokeMethod("StopService", null))) == 0)
										{
											DoCheck = true;
											break;
										}
										else
										{
											Service_ChangeStateRet = false;
											return Service_ChangeStateRet;
										}
									}
									else
									{
										Service_ChangeStateRet = Convert.ToInt32(RuntimeHelpers.GetObjectValue(moService.InvokeMethod("StartService", null))) == 0;
										return Service_ChangeStateRet;
									}
								}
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

				// Each polling round re-runs the same query. While the service still reports
				// Started, the thread sleeps 500 ms, and once more than 30 seconds have passed
				// since dtmStartTime the loop ends, so after about 60 rounds the method gives up
				// with false. As soon as Started is false, StartService is called and its return
				// code decides the result.
				dtmStartTime = DateTime.Now;
				while (DoCheck)
				{
					moServices = moSearcher.Get();
					try
					{
						oEnumerator = moServices.GetEnumerator();
						while (oEnumerator.MoveNext())
						{
							moCheck = (System.Management.ManagementObject)oEnumerator.Current;
							msScope.Options.EnablePrivileges = true;
							msScope.Options.Timeout = new TimeSpan(5000L);
							if (Conversions.ToBoolean(moCheck.GetPropertyValue("Started")) == true)
							{
								System.Threading.Thread.Sleep(500);
								if (DateTime.Now.Subtract(dtmStartTime).TotalSeconds > 30)
								{
									DoCheck = false;
								}
							}
							else
							{
								Service_ChangeStateRet = Convert.ToInt32(RuntimeHelpers.GetObjectValue(moCheck.InvokeMethod("StartService", null))) == 0;
								return Service_ChangeStateRet;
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
				}

				// Reached when no case returned: a timed-out restart, an unmatched Pause or
				// Continues, an unknown state value or an empty query result.
				Service_ChangeStateRet = false;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				throw;
			}
			finally
			{
				if (msScope is object && msScope.IsConnected)
				{
					msScope.Options.EnablePrivileges = privEnabled;
				}

				if (moSearcher is object)
				{
					moSearcher.Dispose();
				}

				if (moServices is object)
				{
					moServices.Dispose();
				}
			}

			return Service_ChangeStateRet;
		}
		public static bool Service_ChangeState(string strXmlOptions)
		{
			CServiceParameters Parameters;
			bool Service_ChangeStateRet;
			var XmlDoc = new System.Xml.XmlDocument();
			XmlDoc.XmlResolver = null;
			Parameters = new CServiceParameters();
			try
			{
				System.Xml.XmlDocument argoXMLdoc = XmlDoc;
				argoXMLdoc.LoadXml(strXmlOptions);
				if (argoXMLdoc.SelectSingleNode("//computername") is object)
				{
					Parameters.Servername = argoXMLdoc.SelectSingleNode("//computername").InnerText;
				}

				if (argoXMLdoc.SelectSingleNode("//user/name") is object)
				{
					Parameters.Username = argoXMLdoc.SelectSingleNode("//user/name").InnerText;
					Parameters.Password = argoXMLdoc.SelectSingleNode("//user/password").InnerText;
				}

				Parameters.NewServiceStatus = (ServiceState)Conversions.ToInteger(XmlDoc.SelectSingleNode("//newstate").InnerText);
				Parameters.Servicename = argoXMLdoc.SelectSingleNode("//servicename").InnerText;
				argoXMLdoc = null;
				Service_ChangeStateRet = Service_ChangeState(Parameters);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				throw;
			}
			finally
			{
			}

			return Service_ChangeStateRet;
		}

		/// <summary>
		/// Calls Win32_Service.Delete on the first service whose name matches case-insensitively,
		/// with the same setup as Service_ChangeStartmode. The return code of Delete is not read,
		/// so the method returns true whenever no exception occurs, also when no service matched.
		/// </summary>
		public static bool Service_Delete(CServiceParameters clsParameters)
		{
			bool Service_DeleteRet = default;
			System.Management.ManagementObjectCollection.ManagementObjectEnumerator oEnumerator = default;
			System.Management.ManagementObjectCollection moServices;
			var moConnect = new System.Management.ManagementPath();
			System.Management.ManagementScope msScope = null;
			System.Management.ObjectQuery moQuery;
			System.Management.ManagementObjectSearcher moSearcher = null;

			moServices = null;
			bool privEnabled = default;
			try
			{
				System.Management.ManagementObject moService;
				var with_1 = clsParameters;
				if (with_1.Servername is object)
				{
					if (with_1.Servername.Trim().Length > 0)
					{
						moConnect.Server = with_1.Servername;
						if (string.Compare(with_1.Servername, Environment.MachineName, true) == 0)
						{
							moConnect.Server = ".";
						}
					}
					else
					{
						moConnect.Server = ".";
					}
				}
				else
				{
					moConnect.Server = ".";
				}

				moConnect.NamespacePath = "root\\CIMV2";
				msScope = new System.Management.ManagementScope(moConnect);
				if (with_1.Username is object)
				{
					if (with_1.Username.Trim().Length > 0)
					{
						if (Operators.CompareString(moConnect.Server, ".", false) != 0)
						{
							msScope.Options.Username = with_1.Username;
							msScope.Options.Password = with_1.Password;
						}
					}
				}

				msScope.Options.Impersonation = System.Management.ImpersonationLevel.Impersonate;
				privEnabled = msScope.Options.EnablePrivileges;
				msScope.Options.EnablePrivileges = true;
				msScope.Connect();
				moQuery = new System.Management.ObjectQuery("SELECT * FROM Win32_Service WHERE Name = '" + EscapeWqlValue(with_1.Servicename) + "' ");
				moSearcher = new System.Management.ManagementObjectSearcher(msScope, moQuery);
				moServices = moSearcher.Get();
				with_1 = null;
				try
				{
					oEnumerator = moServices.GetEnumerator();
					while (oEnumerator.MoveNext())
					{
						moService = (System.Management.ManagementObject)oEnumerator.Current;
						msScope.Options.EnablePrivileges = true;
						msScope.Options.Timeout = new TimeSpan(5000L);
						if (string.Compare(moService["Name"].ToString(), clsParameters.Servicename, true) == 0)
						{
							moService.InvokeMethod("Delete", null);
							break;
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

				Service_DeleteRet = true;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				throw;
			}
			finally
			{
				if (msScope is object && msScope.IsConnected)
				{
					msScope.Options.EnablePrivileges = privEnabled;
				}

				if (moSearcher is object)
				{
					moSearcher.Dispose();
				}

				if (moServices is object)
				{
					moServices.Dispose();
				}
			}

			return Service_DeleteRet;
		}

		/// <summary>
		/// Reads computername, an optional user/name with its user/password, and the required
		/// servicename, then delegates; parse errors and missing required elements are rethrown.
		/// </summary>
		public static bool Service_Delete(string strInfos)
		{
			CServiceParameters Parameters;
			bool Service_DeleteRet;
			var XmlDoc = new System.Xml.XmlDocument();
			XmlDoc.XmlResolver = null;
			Parameters = new CServiceParameters();
			try
			{
				System.Xml.XmlDocument argoXMLdoc = XmlDoc;
				argoXMLdoc.LoadXml(strInfos);
				if (argoXMLdoc.SelectSingleNode("//computername") is object)
				{
					Parameters.Servername = argoXMLdoc.SelectSingleNode("//computername").InnerText;
				}

				if (argoXMLdoc.SelectSingleNode("//user/name") is object)
				{
					Parameters.Username = argoXMLdoc.SelectSingleNode("//user/name").InnerText;
					Parameters.Password = argoXMLdoc.SelectSingleNode("//user/password").InnerText;
				}

				Parameters.Servicename = argoXMLdoc.SelectSingleNode("//servicename").InnerText;
				argoXMLdoc = null;
				Service_DeleteRet = Service_Delete(Parameters);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				throw;
			}
			finally
			{
			}

			return Service_DeleteRet;
		}

		/// <summary>
		/// NotFound means the query returned no row, NoAccess stands for an
		/// UnauthorizedAccessException and ErrorOccured for any other exception.
		/// </summary>
		public enum ServerIsStartedReturnValues : int
		{
			NotFound = 0,
			Started = 1,
			Stopped = 2,
			NoAccess = 3,
			ErrorOccured = 4
		}
		/// <summary>
		/// Uses the same connection setup as the other WMI methods, except that server and user
		/// name are only compared with the empty string and not trimmed. Unlike the other methods,
		/// exceptions are not rethrown but mapped to NoAccess or ErrorOccured.
		/// </summary>
		public static ServerIsStartedReturnValues Service_IsStarted(CServiceParameters Parameters)
		{
			bool privEnabled = default;
			System.Management.ManagementObjectCollection.ManagementObjectEnumerator oEnumerator = default;
			System.Management.ManagementObjectCollection moServices;
			var moConnect = new System.Management.ManagementPath();
			System.Management.ManagementScope msScope = null;
			System.Management.ObjectQuery moQuery;
			System.Management.ManagementObjectSearcher moSearcher = null;

			moServices = null;
			ServerIsStartedReturnValues Service_IsStartedRet;
			try
			{
				System.Management.ManagementObject moService;
				if (Parameters.Servername is object)
				{
					if (Operators.CompareString(Parameters.Servername, string.Empty, false) != 0)
					{
						moConnect.Server = Parameters.Servername;
						if (string.Compare(Parameters.Servername, Environment.MachineName, true) == 0)
						{
							moConnect.Server = ".";
						}
					}
					else
					{
						moConnect.Server = ".";
					}
				}
				else
				{
					moConnect.Server = ".";
				}

				moConnect.NamespacePath = "root\\CIMV2";
				msScope = new System.Management.ManagementScope(moConnect);
				if (Parameters.Username is object)
				{
					if (Operators.CompareString(Parameters.Username, string.Empty, false) != 0)
					{
						if (Operators.CompareString(moConnect.Server, ".", false) != 0)
						{
							msScope.Options.Username = Parameters.Username;
							msScope.Options.Password = Parameters.Password;
						}
					}
				}

				msScope.Options.Impersonation = System.Management.ImpersonationLevel.Impersonate;
				privEnabled = msScope.Options.EnablePrivileges;
				msScope.Options.EnablePrivileges = true;
				msScope.Connect();
				moQuery = new System.Management.ObjectQuery("SELECT * FROM Win32_Service WHERE Name = '" + EscapeWqlValue(Parameters.Servicename) + "' ");
				moSearcher = new System.Management.ManagementObjectSearcher(msScope, moQuery);
				moServices = moSearcher.Get();
				try
				{
					oEnumerator = moServices.GetEnumerator();
					while (oEnumerator.MoveNext())
					{
						moService = (System.Management.ManagementObject)oEnumerator.Current;
						msScope.Options.Timeout = new TimeSpan(5000L);
						// The first row decides: its Started flag maps to Started or Stopped, and
						// the method returns.
						if (Conversions.ToBoolean(moService.Properties["Started"].Value) == true)
						{
							Service_IsStartedRet = ServerIsStartedReturnValues.Started;
						}
						else
						{
							Service_IsStartedRet = ServerIsStartedReturnValues.Stopped;
						}

						return Service_IsStartedRet;
					}
				}
				finally
				{
					if (oEnumerator is object)
					{
						oEnumerator.Dispose();
					}
				}

				// No row means no service of that name exists on the target.
				Service_IsStartedRet = ServerIsStartedReturnValues.NotFound;
			}
			catch (UnauthorizedAccessException ex)
			{
				ProjectData.SetProjectError(ex);
				Service_IsStartedRet = ServerIsStartedReturnValues.NoAccess;
				ProjectData.ClearProjectError();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Service_IsStartedRet = ServerIsStartedReturnValues.ErrorOccured;
				ProjectData.ClearProjectError();
			}
			finally
			{
				if (msScope is object && msScope.IsConnected)
				{
					msScope.Options.EnablePrivileges = privEnabled;
				}

				if (moSearcher is object)
				{
					moSearcher.Dispose();
				}

				if (moServices is object)
				{
					moServices.Dispose();
				}
			}

			return Service_IsStartedRet;
		}

		/// <summary>
		/// An empty computername or user/name element is skipped, keeping the empty default and so
		/// the local machine or no credentials; servicename must exist. Parse errors are rethrown
		/// here even though the parameter overload turns WMI errors into enum values.
		/// </summary>
		public static ServerIsStartedReturnValues Service_IsStarted(string ParameterXML)
		{
			CServiceParameters Parameters;
			ServerIsStartedReturnValues Service_IsStartedRet;
			var XmlDoc = new System.Xml.XmlDocument();
			XmlDoc.XmlResolver = null;
			Parameters = new CServiceParameters();
			try
			{
				System.Xml.XmlDocument argoXMLdoc = XmlDoc;
				argoXMLdoc.LoadXml(ParameterXML);
				if (argoXMLdoc.SelectSingleNode("//computername") is object)
				{
					if (Operators.CompareString(argoXMLdoc.SelectSingleNode("//computername").InnerText, string.Empty, false) != 0)
					{
						Parameters.Servername = argoXMLdoc.SelectSingleNode("//computername").InnerText;
					}
				}

				if (argoXMLdoc.SelectSingleNode("//user/name") is object)
				{
					if (Operators.CompareString(argoXMLdoc.SelectSingleNode("//user/name").InnerText, string.Empty, false) != 0)
					{
						Parameters.Username = argoXMLdoc.SelectSingleNode("//user/name").InnerText;
						Parameters.Password = argoXMLdoc.SelectSingleNode("//user/password").InnerText;
					}
				}

				Parameters.Servicename = argoXMLdoc.SelectSingleNode("//servicename").InnerText;
				argoXMLdoc = null;
				Service_IsStartedRet = Service_IsStarted(Parameters);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				throw;
			}
			finally
			{
			}

			return Service_IsStartedRet;
		}
	}
}

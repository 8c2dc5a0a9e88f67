using System.Management;

namespace prileno.WinCommonLibC.MultiMonLib.Wmi
{
	/// <summary>
	/// One instance of the WMI class Win32_DisplayConfiguration (a graphics card).
	/// </summary>
	public class Win32_DisplayConfiguration
	{
		private string m_DeviceName;

		public Win32_DisplayConfiguration(ManagementBaseObject wmiObject)
		{
			m_DeviceName = (string)wmiObject["DeviceName"];
		}

		/// <summary>The name of the graphics card.</summary>
		public string DeviceName
		{
			get { return m_DeviceName; }
		}
	}
}

/*
 * Holds one connection's imported values as strings, Port and Console included, without parsing or
 * validating them. Every property starts as an empty string rather than null.
 */
using System;

namespace prileno.jalraLiaCommonLib.Params
{
	public class ConnectionImportParams
	{
		private string m_ConnectionName = string.Empty;
		public string ConnectionName
		{
			get {return m_ConnectionName;}
			set {m_ConnectionName = value;}
		}
		
		private string m_ServerName = string.Empty;
		public string ServerName
		{
			get {return m_ServerName;}
			set {m_ServerName = value;}
		}
		
		/// <summary>
		/// Console stays text here, not a bool.
		/// </summary>
		private string m_Console = string.Empty;
		public string Console
		{
			get {return m_Console;}
			set {m_Console = value;}
		}
		
		/// <summary>
		/// Port stays text here, for example "3389"; converting it to a number is up to the caller.
		/// </summary>
		private string m_Port = string.Empty;
		public string Port
		{
			get {return m_Port;}
			set {m_Port = value;}
		}
		
		private string m_Description = string.Empty;
		public string Description
		{
			get {return m_Description;}
			set {m_Description = value;}
		}
		
		private string m_MgmtBoardUrl = string.Empty;
		public string MgmtBoardUrl
		{
			get {return m_MgmtBoardUrl;}
			set {m_MgmtBoardUrl = value;}
		}

		private string m_MACAddress = string.Empty;
		public string MACAddress
		{
			get {return m_MACAddress;}
			set {m_MACAddress = value;}
		}

		private string m_Folder = string.Empty;
		public string Folder
		{
			get {return m_Folder;}
			set {m_Folder = value;}
		}
		
		private string m_Protocol = string.Empty;
		public string Protocol
		{
			get {return m_Protocol;}
			set {m_Protocol = value;}
		}

		/// <summary>
		/// The constructor does nothing, because all defaults come from the field initializers.
		/// </summary>
		public ConnectionImportParams()
		{
		}
	}
}

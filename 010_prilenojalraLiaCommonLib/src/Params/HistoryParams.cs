using System;

namespace prileno.jalraLiaCommonLib.Params
{
	/// <summary>
	/// One connect or disconnect entry of the connection history. The values are properties, so
	/// the history grids can bind to them by name; the texts are never null, for the filters.
	/// </summary>
	public class HistoryParams
	{
		private int m_Id;
		private string m_ServerName = string.Empty;
		private string m_ConnectionName = string.Empty;
		private bool m_Disconnect;
		private DateTime m_ConnectionDate;
		private ConnectionProtocol m_Protocol;
		private string m_UserName = string.Empty;
		private string m_ConsoleUser = string.Empty;
		private string m_ClientName = string.Empty;

		public int Id
		{
			get { return m_Id; }
			set { m_Id = value; }
		}

		public string ServerName
		{
			get { return m_ServerName; }
			set { m_ServerName = value; }
		}

		public string ConnectionName
		{
			get { return m_ConnectionName; }
			set { m_ConnectionName = value; }
		}

		public bool Disconnect
		{
			get { return m_Disconnect; }
			set { m_Disconnect = value; }
		}

		public DateTime ConnectionDate
		{
			get { return m_ConnectionDate; }
			set { m_ConnectionDate = value; }
		}

		public ConnectionProtocol Protocol
		{
			get { return m_Protocol; }
			set { m_Protocol = value; }
		}

		public string UserName
		{
			get { return m_UserName; }
			set { m_UserName = value; }
		}

		public string ConsoleUser
		{
			get { return m_ConsoleUser; }
			set { m_ConsoleUser = value; }
		}

		public string ClientName
		{
			get { return m_ClientName; }
			set { m_ClientName = value; }
		}

		/// <summary>
		/// Connect or Disconnect, as shown in the Operation column.
		/// </summary>
		public string Operation
		{
			get { return m_Disconnect ? Properties.Resources.History_FlexGrid_Operation_Disconnect_Text : Properties.Resources.History_FlexGrid_Operation_Connect_Text; }
		}
	}
}

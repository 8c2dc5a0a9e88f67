/*
 * Stores one saved quick connection as a server, protocol, credential id and place to open it.
 * Equals and CompareTo both look only at server, protocol and credential id, so two items that
 * differ only in ConnectionPlace count as equal and sort together.
 */
using System;

namespace prileno.jalraLiaCommonLib.Params
{
	/// <summary>
	///  This is the Object implementation internally as a part of QuickConnectItems list.
    ///  It use to save all the quick connects.
	/// </summary>
    [Serializable]
    public class QuickConnectItem : IComparable
    {
		private string m_server;
		private ConnectionProtocol m_protocol;
		private int m_credId;
        /// <summary>
        /// The initializer gives TabView even to items built with the parameterless constructor.
        /// </summary>
        private ConnectionPlace m_ConnectionPlace = ConnectionPlace.TabView;

		public QuickConnectItem()
		{
            
		}

		/// <summary>
		/// Opens in the default place (TabView).
		/// </summary>
		public QuickConnectItem(string server, ConnectionProtocol protocol, int credId)
			: this(server, protocol, credId, ConnectionPlace.TabView)
		{
		}

		/// <summary>
		/// Every field is set here, replacing the TabView default.
		/// </summary>
		public QuickConnectItem(string server, ConnectionProtocol protocol, int credId, ConnectionPlace connectionPlace)
		{
			m_server = server;
			m_protocol = protocol;
			m_credId = credId;
			m_ConnectionPlace = connectionPlace;
		}

		public string Server
		{
			get { return m_server; }
		}

		public ConnectionProtocol Protocol
		{
			get { return m_protocol; }
			set	{ m_protocol = value; } 
		}

		public int CredId
		{
			get { return m_credId; } 
			set	{ m_credId = value; } 
		}

		/// <summary>
		/// Reads and writes the same field as Server, so setting DisplayText also changes Server.
		/// </summary>
		public string DisplayText
		{
			set { m_server = value; }
			get { return m_server; }
		}

		public ConnectionPlace ConnectionPlace
		{
			set { m_ConnectionPlace = value; }
			get { return m_ConnectionPlace; }
		}

		public override bool Equals(object obj)
		{
			if (!typeof(QuickConnectItem).IsInstanceOfType(obj))
				return false;

			return m_server == ((QuickConnectItem)obj).Server
				&& m_protocol == ((QuickConnectItem)obj).Protocol
				&& m_credId == ((QuickConnectItem)obj).CredId;
		}

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Orders by server string first, then protocol, then credential id. For example, equal
        /// servers and protocols with credential ids 3 and 7 give a negative result.
        /// </summary>
        public int CompareTo(Object obj)
        {
            QuickConnectItem qci = obj as QuickConnectItem;

            if (m_server != qci.Server)
                return m_server.CompareTo(qci.Server);

            if (m_protocol != qci.Protocol)
                return m_protocol.CompareTo(qci.Protocol);

            if (m_credId != qci.CredId)
                return m_credId.CompareTo(qci.CredId);

            return 0;
        }
    }
}

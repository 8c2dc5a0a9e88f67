/*
 * Carries one server log entry (date, user, server name and id, log id and details) as plain
 * properties, plus a one-line form of the details for lists.
 */
using System;

namespace prileno.jalraLiaCommonLib.Params
{
    public class ServerLogData
    {
        DateTime m_ServerLogDate;
        String m_Username;
        String m_Servername;
        int m_ServerId;
        int m_LogId;
        String m_Details;

        public DateTime ServerLogDate { get { return m_ServerLogDate; } set { m_ServerLogDate = value; } }
        public String Username { get { return m_Username; } set { m_Username = value; } }
        public String Servername { get { return m_Servername; } set { m_Servername = value; } }
        public int ServerId { get { return m_ServerId; } set { m_ServerId = value; } }
        public int LogId { get { return m_LogId; } set { m_LogId = value; } }
        public String Details { get { return m_Details; } set { m_Details = value; } }
        /// <summary>
        /// Replaces only CRLF pairs with a space: "a\r\nb" becomes "a b", while a lone "\n" or "\r"
        /// stays as it is.
        /// </summary>
        public String DetailsForList { get { return m_Details.Replace("\r\n", " "); } }
    }
}

/*
 * Carries a server, protocol and credential id that are set once by the constructor and exposed
 * only through get-only properties.
 */
using prileno.jalraLiaCommonLib.Params;

namespace prileno.jalraLiaCommonLib
{
   public class QuickConnectItem
   {
      string m_server;
      public string Server
      {
         get { return m_server; }
      }

      ConnectionProtocol m_protocol;
      public ConnectionProtocol Protocol
      {
         get { return m_protocol; }
      }

      int m_credId;
      public int CredId
      {
         get { return m_credId; }
      }

      /// <summary>
      /// Returns the server string unchanged, so the display text always matches Server, even when
      /// it is null.
      /// </summary>
      public string DisplayText
      {
         get { return m_server; }
      }

      public QuickConnectItem(string server, ConnectionProtocol protocol, int credId)
      {
         m_server = server;
         m_protocol = protocol;
         m_credId = credId;
      }
   }
}

using System;
using System.Net;
using System.Net.Sockets;

namespace prileno.WinCommonLib.Networking
{

    public class CWakeOnLan
    {
        private const short HEADER = 6;
        private const short BYTELENGHT = 6;
        private const short MAGICPACKETLENGTH = 16;
        IPAddress m_ipaBroadcast;
        IPEndPoint m_ippMyPoint;
        byte[] m_bytMacAddress;
        byte[] m_bytMagicPacketPayload;
        /// <summary>
        /// Port held as a short, so the string-port constructor throws OverflowException for values
        /// above 32767.
        /// </summary>
        short m_bytPortAddr;
        /// <summary>
        /// How often WakeUp sends the packet; only the three-argument constructor sets more than one.
        /// </summary>
        int m_intSendCount = 1;

        public CWakeOnLan(string strMacAddress)
        {
            m_ipaBroadcast = IPAddress.Broadcast;
            m_bytPortAddr = 7;
            try
            {
                // Colons and dashes are stripped here, and Mac2Byte drops any other non-hex
                // characters too. A null MAC throws NullReferenceException, which is rethrown.
                m_bytMacAddress = Mac2Byte(strMacAddress.Replace(":", string.Empty).Replace("-", string.Empty));
                m_bytMagicPacketPayload = CreatePayload(m_bytMacAddress);
                m_ippMyPoint = new IPEndPoint(m_ipaBroadcast, m_bytPortAddr);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public CWakeOnLan(string strMacAddress, string strPortAddress)
        {
            m_ipaBroadcast = IPAddress.Broadcast;
            m_bytPortAddr = 7;
            try
            {
                m_bytMacAddress = Mac2Byte(strMacAddress.Replace(":", string.Empty).Replace("-", string.Empty));
                m_bytMagicPacketPayload = CreatePayload(m_bytMacAddress);
                // The port is parsed as base 10 only after the payload is built, so a bad MAC
                // fails before the port is read.
                m_bytPortAddr = Convert.ToInt16(strPortAddress, 10);
                m_ippMyPoint = new IPEndPoint(m_ipaBroadcast, m_bytPortAddr);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends the packet intSendCount times to port 7 of ipaTarget, or as a broadcast when the
        /// target is null (the computer name did not resolve).
        /// </summary>
        public CWakeOnLan(string strMacAddress, int intSendCount, IPAddress ipaTarget) : this(strMacAddress)
        {
            // A count of zero or less makes WakeUp send nothing and return false.
            m_intSendCount = intSendCount;
            if (ipaTarget != null)
                m_ippMyPoint = new IPEndPoint(ipaTarget, m_bytPortAddr);
        }

        private byte[] CreatePayload(byte[] bytMacAddress)
        {
            // Six 0xFF bytes and then sixteen copies of the 6-byte MAC fill indices 0 to 101. The
            // buffer has 103 bytes, so the last byte stays 0 and is sent with the rest.
            byte[] returnValue = new byte[103];
            // 6 byte x 255
            short intByte = 0;
            do
            {
                returnValue[intByte] = byte.Parse("FF", System.Globalization.NumberStyles.HexNumber);
                intByte = (short)(intByte + 1);
            }
            while (!(intByte > 5));

            // 16 byte x macaddress
            short intSeq = 0;
            do
            {
                // 6 byte
                for (intByte = 0; intByte <= 5; intByte = (short)(intByte + 1))
                    returnValue[intSeq * BYTELENGHT + intByte + HEADER] = bytMacAddress[intByte];
                intSeq = (short)(intSeq + 1);
            }
            while (!(intSeq > 15));

            return returnValue;
        }

        private byte[] Mac2Byte(string strMacAddress)
        {
            byte[] returnValue = new byte[BYTELENGHT];
            string strByte, strTemp;
            try
            {
                // Removing every non-hex character lets any separator through, but exactly twelve
                // hex digits must remain or ArgumentException is thrown. Pair i becomes byte i,
                // e.g. "001A2B3C4D5E" gives 0x00,0x1A,0x2B,0x3C,0x4D,0x5E.
                strTemp = System.Text.RegularExpressions.Regex.Replace(strMacAddress, "[^0-9A-Fa-f]", string.Empty);
                if (strTemp.Length != 12)
                    throw new System.ArgumentException("Mac Adress must be " + 12.ToString() + " digits of 0-9, A-F, a-f characters in length.");

                for (int intByte = 0, loopTo = returnValue.Length - 1; intByte <= loopTo; intByte++)
                {
                    strByte = strTemp.Substring(intByte * 2, 2);
                    returnValue[intByte] = byte.Parse(strByte, System.Globalization.NumberStyles.HexNumber);
                }
                return returnValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool WakeUp()
        {
            int intSentBytes;
            Socket sckUdpClient = null;
            try
            {
                // The socket's address family follows the endpoint, so an IPv6 target gets an IPv6
                // socket. EnableBroadcast is needed before sending to the broadcast address.
                // Connect on UDP only fixes the default destination for Send and exchanges no
                // packets.
                sckUdpClient = new Socket(m_ippMyPoint.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
                sckUdpClient.EnableBroadcast = true;
                sckUdpClient.Connect(m_ippMyPoint);

                intSentBytes = 0;
                for (int intCount = 0; intCount < m_intSendCount; intCount++)
                    intSentBytes += sckUdpClient.Send(m_bytMagicPacketPayload, 0, m_bytMagicPacketPayload.Length, SocketFlags.None);

                // True if any bytes went out over all sends. Socket errors are rethrown rather
                // than turned into false.
                return intSentBytes > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (sckUdpClient != null && sckUdpClient.Connected)
                    sckUdpClient.Close();
            }
        }
    }
}

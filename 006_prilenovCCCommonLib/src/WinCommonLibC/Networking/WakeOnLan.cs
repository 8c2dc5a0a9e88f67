using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;

namespace prileno.WinCommonLibC.Networking
{
	/// <summary>
	/// Wakes a computer by its network card (magic packet).
	/// </summary>
	public static class WakeOnLan
	{
		/// <summary>The UDP port of the magic packet (discard service).</summary>
		private const int Port = 9;

		/// <summary>
		/// Sends the magic packet for a MAC address (12 hex digits, ':' or '-' allowed between
		/// them) as a UDP broadcast to 255.255.255.255. Returns false if the address is not valid or
		/// the packet could not be sent.
		/// </summary>
		public static bool SendWakeOnLan(string macAddress)
		{
			string hex = macAddress.Replace(":", string.Empty).Replace("-", string.Empty);
			byte[] mac = new byte[6];
			if (hex.Length != 12)
				return false;
			for (int i = 0; i < 6; i++)
			{
				if (!byte.TryParse(hex.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out mac[i]))
					return false;
			}

			// Six bytes 0xFF, then the MAC address 16 times.
			byte[] packet = new byte[17 * 6];
			for (int i = 0; i < 6; i++)
				packet[i] = 0xFF;
			for (int i = 1; i <= 16; i++)
				Buffer.BlockCopy(mac, 0, packet, i * 6, 6);

			try
			{
				using (UdpClient client = new UdpClient())
				{
					client.EnableBroadcast = true;
					client.Send(packet, packet.Length, new IPEndPoint(IPAddress.Broadcast, Port));
				}
				return true;
			}
			catch (SocketException)
			{
				return false;
			}
		}
	}
}

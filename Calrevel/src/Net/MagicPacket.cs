using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Linq;

namespace Calrevel.Net
{
	/// <summary>
	/// For details see: http://forum.doom9.org/archive/index.php/t-166615.html
	/// </summary>
	public class MagicPacket
	{
		//
		// Constructor
		//
		public MagicPacket()
		{
			//
			// Default constructor stub
			//

		} // MagicPacket

		//
		// Methods
		//

		/// <summary>
		/// Sends a Wake-on-Lan Magic Packet to a specified MAC address.
		/// </summary>
		/// <param name="MacAddress">31-55-68-87-5F-12</param>
		public static void Wake(string MacAddress)
		{
			// Colons, spaces and dashes are stripped, so "31-55-68-87-5F-12" and
			// "31:55:68:87:5F:12" both become "3155688 75F12" without the space, twelve hex
			// digits.
			char[] separator = new char[] { ':', ' ', '-' };

			byte[] bytes = new byte[6];
			int start = 0;

			// Remove all the characters in the separator array
			foreach (char chr in separator)
				MacAddress = MacAddress.Replace(chr.ToString(), "");

			// Convert the MAC address from a hex string to an array of bytes
			for (int i = 0; i < 6; i++)
			{
				bytes[i] = byte.Parse(MacAddress.Substring(start, 2),
					System.Globalization.NumberStyles.HexNumber);
				start += 2;
			} // for

			// The limited broadcast does not cross routers, so a copy also goes to each
			// interface's subnet broadcast address.
			Wake(bytes);

			WakeDirectedSubnets(bytes);
		} // Wake

		public static void Wake(byte[] MacAddress)
		{
			Wake(MacAddress, IPAddress.Broadcast);
		} // Wake

		public static void WakeDirectedSubnets(byte[] MacAddress)
		{
			foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces())
			{
				// Only Ethernet interfaces that are up and have a gateway are used.
				if (n.NetworkInterfaceType != NetworkInterfaceType.Ethernet) continue;
				if (n.OperationalStatus != OperationalStatus.Up) continue;

				var props = n.GetIPProperties();
				var gateway = props.GatewayAddresses.FirstOrDefault();
				if (gateway == null) continue;

				foreach (var info in props.UnicastAddresses)
				{
					if (info.Address.AddressFamily != AddressFamily.InterNetwork) continue;

					var ip = info.Address.GetAddressBytes();
					ip[ip.Length - 1] = 255;

					Wake(MacAddress, new IPAddress(ip));
				}
			}
		}

		private static void Wake(byte[] MacAddress, IPAddress address)
		{
			if (MacAddress == null)
				throw new ArgumentNullException("MacAddress");

			// A Wake-on-LAN payload repeats exactly six MAC bytes, so any other length is rejected
			// before a socket is opened.
			if (MacAddress.Length != 6)
				throw new ArgumentException(
					"Byte array supplied for MAC address must be 6 bytes long.");

			using (Socket socket = new Socket(AddressFamily.InterNetwork,
				SocketType.Dgram, ProtocolType.Udp))
			{
				// an unused UDP port must be specified, so 500 was used here 
				// to emulate one ( I am not sure if this is the proper way, 
				// does not seem to be prohibited anyway. Could a registered 
				// UDP service block the use of this port?)
				socket.SetSocketOption(SocketOptionLevel.Socket,
					SocketOptionName.Broadcast, 1);
				// For UDP, Connect sends nothing. It only fixes the destination that Send uses.
				socket.Connect(new IPEndPoint(address, 500));

				// Construct a magic packet according to WOL specifications.
				int offset = 0;
				// The packet is 102 bytes: six 0xFF sync bytes followed by 16 copies of the 6-byte
				// MAC.
				byte[] packet = new byte[17 * 6];

				// First 6 bytes should be 0xFF.
				while (offset < 6)
					packet[offset++] = 0xFF;

				// repeat the MAC address 16 times!!!
				for (int i = 0; i < 16; i++)
				{
					for (int j = 0; j < 6; j++)
						packet[offset++] = MacAddress[j];
				} // for

				// finally, send the packet
				socket.Send(packet);
				socket.Close();
			}
		} // Wake

	} // MagicPacket
}

/*
 * Static network helpers: MAC lookup by ARP through the Windows IP Helper API, ICMP ping, setting
 * a static IPv4 address through netsh, and deriving a classful subnet mask. The public MAC methods
 * wrap the private sendArp, which does the native call and unpacks the result. SetStaticIP uses
 * GetSubnetMask to build its mask argument. The lookup and ping helpers log failures and return
 * null or false rather than throwing.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using FENVAVEL.Logging;

namespace Calrevel.Net
{
    public static class Utilities
    {
        public const int MacAddressBytes = 6;

        /// <summary>Send ARP packet to determine MAC address of remote nic
        /// </summary>
        /// <param name="DestIP">IP of remote nic</param>
        /// <param name="SrcIP">IP of local nic, or 0 to use GetBestInterface to find it</param>
        /// <param name="pMacAddr">Pinned long; used to get the bytes of the mac address with Marshal.Copy</param>
        /// <param name="PhyAddrLen">Set to 6 for ethernet or fddi, set to 8 for token ring</param>
        /// <returns>0 on success</returns>
        [DllImport("Iphlpapi.dll", EntryPoint = "SendARP", SetLastError = true)]
        private static extern UInt32 SendARP
        (
            UInt32 DestIP,
            UInt32 SrcIP,
            ref UInt32 pMacAddr,
            ref UInt32 PhyAddrLen
        );

        /// <summary>
        /// Returns six bytes, or null for a null address, a failed ARP reply or any exception.
        /// </summary>
        public static byte[] GetMacAddressBytes(IPAddress remoteIP)
        {
            if (remoteIP == null)
                return null;

            try
            {
                return sendArp(remoteIP.ToString());
            }
            catch(Exception e)
            {
                TraceQueue.Warn(typeof(Utilities), "Exception getting remote MAC Address: " + e.Message);
                return null;
            }
        }

        public static string GetMacAddress(IPAddress remoteIP)
		{
            if (remoteIP == null)
                return null;

            try
            {
                var macBytes = GetMacAddressBytes(remoteIP);
                // Only a full 6-byte result is formatted. It becomes six hex pairs joined by
                // hyphens. Any other outcome returns null.
                if (macBytes != null && macBytes.Length == 6)
                    return BitConverter.ToString(macBytes);
            }
            catch(Exception e)
            {
                TraceQueue.Warn(typeof(Utilities), "Exception getting remote MAC Address: " + e.Message);
            }
            return null;
		}

		public static bool Ping(IPAddress Destination)
		{
			try
			{
				if (Destination == null)
					return false;

				Ping ping = new Ping();
				// A synchronous ICMP echo with the default timeout. Any status other than Success,
				// and any exception, gives false.
				PingReply reply = ping.Send(Destination);
				if (reply != null && reply.Status == IPStatus.Success)
					return true;
				
				return false;
			}
			catch (Exception e)
			{
				TraceQueue.Warn(typeof(Utilities), "Exception in ping: " + e.Message);
				return false;
			}

		}

		public static void SetStaticIP(string connectionName, string ipAddress)
		{
			// Sanity check for a valid IP String
			var ip = IPAddress.Parse(ipAddress);
			// Double quotes are removed so the name cannot break out of the quoted name= argument
			// built below.
			var safeConnectionName = connectionName?.Replace("\"", string.Empty);

			// The mask comes from GetSubnetMask, so it always follows the address's first octet
			// rather than the existing network setting.
			string arguments = string.Format("interface ip set address name=\"{0}\" source=static addr={1} mask={2}", safeConnectionName, ip, GetSubnetMask(ip));
			var startInfo = new ProcessStartInfo()
			{
				FileName = "netsh",
				Arguments = arguments, 
				Verb = "runas",  // required to prompt for necessary admin privs
				CreateNoWindow = true,
				UseShellExecute = true,
                RedirectStandardOutput = false
			};
			var process = Process.Start(startInfo);
			// Output is not redirected, so the response is always empty and the log line carries
			// no netsh output.
			var response = startInfo.RedirectStandardOutput ? process.StandardOutput.ReadToEnd() : string.Empty;
			
			if(!string.IsNullOrWhiteSpace(response))
			{
					response = "Response: " + response;
			}
			else
			{
				response = string.Empty;
			}

			TraceQueue.Info(typeof(Utilities), string.Format("Set static IP {0} on {1}. {2}",ipAddress, connectionName, response));

			// Blocks until netsh exits, after the attempt has already been logged.
			process.WaitForExit();
		}

		/// <summary>
		/// Picks a classful mask from the first octet. 0-127 gives one 255 byte, 128-191 two, and
		/// 192-223 three. From 224 up, all four bytes stay zero. For a first octet of 172, the
		/// result is 255.255.0.0.
		/// </summary>
		public static IPAddress GetSubnetMask(IPAddress ipAddress)
		{
			var mask = new byte[4];
			byte[] addressBytes = ipAddress.GetAddressBytes();
			uint firstOctet = addressBytes[0];

			//Apply octet mask based on ipAddress class
			if (firstOctet >= 0 && firstOctet <= 127) 
			{
				mask[0] = 255;
			}
			else if (firstOctet >= 128 && firstOctet <= 191)
			{
				mask[0] = 255;
				mask[1] = 255;
			}
			else if (firstOctet >= 192 && firstOctet <= 223)
			{
				mask[0] = 255;
				mask[1] = 255;
				mask[2] = 255;
			}

			return new IPAddress(mask);
		}

        /// <summary>
        /// Returns six MAC bytes, or null on a nonzero return code or an exception.
        /// </summary>
        private static byte[] sendArp(string ip)
        {
            try
            {
                UInt32 ldest, lsrc, rc;
                // Two 32-bit slots give 8 bytes of room for the 6-byte MAC the call writes.
                // Passing the first element by ref hands the native code the array's start.
                UInt32[] macaddr = new UInt32[2];

                // BitConverter reads the address bytes in machine order, so the integer holds them
                // in their original byte order in memory. A source of 0 lets the system pick the
                // interface.
                ldest = BitConverter.ToUInt32(IPAddress.Parse(ip).GetAddressBytes(), 0);
                lsrc = 0;

                macaddr[0] = 0xFF;
                macaddr[1] = 0xFF;
                UInt32 len = 6;

                rc = SendARP(ldest, lsrc, ref macaddr[0], ref len);
                if (rc != 0)
                    return null;

                //pack longs back into 6 bytes:
                byte[] bytes = new byte[6];
                // The first slot gives MAC bytes 0-3, lowest byte first. The low two bytes of the
                // second slot give bytes 4-5.
                bytes[0] = (byte)macaddr[0];
                bytes[1] = (byte)(macaddr[0] >> 8);
                bytes[2] = (byte)(macaddr[0] >> 16);
                bytes[3] = (byte)(macaddr[0] >> 24);
                bytes[4] = (byte)(macaddr[1]);
                bytes[5] = (byte)(macaddr[1] >> 8);
                return bytes;
            }
            catch (Exception e)
            {
                TraceQueue.Warn(typeof(Utilities), "{0} getting MAC Address: {1}", e.GetType().Name, e.Message);
                return null;
            }
        }
    }
}

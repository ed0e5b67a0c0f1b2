using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;

namespace FENVAVEL.Echo.Network
{
    public static class Extensions
    {
        /// <summary>
        /// Convert an IPv4 address to uint32
        /// </summary>
        public static uint ToUInt32(this IPAddress ipAddress)
        {
            if (ipAddress is null)
                return 0;
            return BitConverter.ToUInt32(ipAddress.GetAddressBytes().Reverse().ToArray(), 0);
        }

        /// <summary>
        /// Convert a mac address to uint64
        /// </summary>
        public static ulong ToUInt64(this PhysicalAddress macAddress)
        {
            if (macAddress is null)
                return 0;

            // Two leading zero bytes pad the 6-byte MAC to 8; after reversal 00:11:22:33:44:55
            // reads as 0x001122334455 on a little-endian host.
            return BitConverter.ToUInt64(new byte[] { 0, 0 }.Concat(macAddress.GetAddressBytes()).Reverse().ToArray(), 0);
        }

        /// <summary>
        /// Convert a uint32 to an IPv4 address
        /// </summary>
        public static byte[] ToIPAddressBytes(this uint ipAddress)
        {
            return BitConverter.GetBytes(ipAddress).Reverse().ToArray();
        }
        public static IPAddress ToIPAddress(this uint ipAddress)
        {
            return new IPAddress(ipAddress.ToIPAddressBytes());
        }

        /// <summary>
        /// Convert a uint64 to a Mac address
        /// </summary>
        public static byte[] ToMACAddressBytes(this ulong macAddress)
        {
            // Takes the low 6 bytes on a little-endian host, then reverses them to the written MAC
            // order, undoing ToUInt64.
            return BitConverter.GetBytes(macAddress).Take(6).Reverse().ToArray();
        }
        public static string ToMACAddressString(this ulong macAddress)
        {
            return string.Join(":", macAddress.ToMACAddressBytes().Select(b => b.ToString("X2")));
        }

        /// <summary>
        /// Returns true if the given address is an InterNetwork globally routable address. 
        /// Either IPv4 (AddressFamily.InterNetwork) or IPv6 (AddressFamily.InterNetworkV6) 
        /// that is not Empty or InterNetworkLinkLocal
        /// </summary>
        public static bool IsInterNetworkGlobal(this IPAddress self)
        {
            if (self != null && (self.AddressFamily == AddressFamily.InterNetwork || self.AddressFamily == AddressFamily.InterNetworkV6) && !self.IsEmpty())
            {
                return !self.IsInterNetworkLinkLocal();
            }
            return false;
        }

        public static bool IsInterNetworkLinkLocal(this IPAddress self)
        {
            if (self?.AddressFamily == AddressFamily.InterNetworkV6 && self.IsIPv6LinkLocal)
            {
                return true;
            }
            if (self?.AddressFamily == AddressFamily.InterNetwork)
            {
                byte[] arr = self.GetAddressBytes();
                // Only 169.254.x.x counts as IPv4 link-local.
                if (arr != null && arr.Length == 4 && arr[0] == 169)
                {
                    return arr[1] == 254;
                }
            }
            return false;
        }

        public static bool IsEmpty(this IPAddress self)
        {
            // Only the IPv4 any address counts as empty; the IPv6 any address does not.
            return self == null || self.Equals(IPAddress.Any);
        }

        public static bool IsLoopback(this IPAddress self)
        {
            return IPAddress.IsLoopback(self);
        }
    }
}

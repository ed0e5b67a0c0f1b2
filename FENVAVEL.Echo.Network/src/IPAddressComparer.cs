/*
 * Orders IP addresses by address family, then address length, then byte by byte. The equality
 * comparer defers to IPAddress's own Equals and GetHashCode.
 */
using FENVAVEL.Logging;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace FENVAVEL.Echo.Network
{
    public class IPAddressComparer : IComparer<IPAddress>
    {
        public int Compare(IPAddress x, IPAddress y)
        {
            int result;

            // Compares the enum values, so all addresses of one family sort together.
            result = x.AddressFamily.CompareTo(y.AddressFamily);
            if (result != 0)
                return result;

            byte[] xBytes = x.GetAddressBytes();
            byte[] yBytes = y.GetAddressBytes();

            result = xBytes.Length.CompareTo(yBytes.Length);
            if (result != 0)
                return result;

            for (int i = 0; i < xBytes.Length; i++)
            {
                result = xBytes[i].CompareTo(yBytes[i]);
                if (result != 0)
                    break;
            }

            // Zero only when every byte matched.
            return result;
        }
    }

    public class IPAddressEqualityComparer : IEqualityComparer<IPAddress>
    {
        public bool Equals(IPAddress x, IPAddress y)
        {
            return x.Equals(y);
        }

        public int GetHashCode(IPAddress obj)
        {
            return obj.GetHashCode();
        }
    }
}

/*
 * Holds one network adapter's identity, addresses and status flags as settable properties, filled
 * in by the network managers and read by their callers. The class does no lookup or validation of
 * its own, and ToString renders a one-line summary for logging.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;

namespace FENVAVEL.Sys.Network
{

    public class NetworkAdapter
    {
        public string? Guid { get; set; }

        public string? Name { get; set; }

        public string? Description { get; set; }

        public string? DNSSuffix { get; set; }

        public IPAddress? IPv4Address { get; set; }

        public IPAddress? IPv4Mask { get; set; }

        /// <summary>
        /// Null when unset, and can hold several addresses, unlike the single IPv4 address and
        /// mask.
        /// </summary>
        public List<IPAddress>? IPv6Address { get; set; }

        public IPAddress? DefaultGateway { get; set; }

        public bool IsDhcpEnabled { get; set; }

        /// <summary>
        /// DHCP服务器的IP地址。
        /// </summary>
        public IPAddress? DHCPServer { get; set; }

        public IPAddress? DNSServer { get; set; }

        public bool DynmicDNSEnabled { get; set; }

        public bool Available { get; set; }

        public bool AddressChanged { get; set; }

        public bool JustPlugedIn { get; set; }

        public PhysicalAddress? MacAddress { get; set; }

        public NetworkAdapter()
        {
            // A new adapter counts as available with no pending address change until a caller sets
            // otherwise.
            Available = true;
            AddressChanged = false;
        }

        public override string ToString()
        {
            return $"Name:{Name} Description:{Description} IpV4:{IPv4Address} Gateway:{DefaultGateway} DNSServer:{DNSServer} DHCP:{DHCPServer} Available:{Available} MAC:{MacAddress}";
        }
    }
}

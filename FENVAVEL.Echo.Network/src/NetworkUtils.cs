/*
 * Keeps a cached list of usable network interfaces, each with its IPv4 address, mask, speed,
 * gateway, DHCP server and DNS servers. It also converts between subnet mask formats, MAC strings
 * and multicast MAC bytes. The list is built lazily on the first read of NetworkInterfaces. After
 * that, system address and availability change events rebuild it under a lock and raise
 * NetworkInterfacesChanged only when the new list differs. Interfaces are first filtered by
 * IsValidCommunicationInterface and then described by CreateInterface, which on the embedded
 * platform reads gateway, DHCP and DNS from networkctl output instead of the .NET IP properties.
 */
using FENVAVEL.Logging;
using FENVAVEL.Echo.Common;
using FENVAVEL.Echo.DataModels;
using StructLinq;
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;

namespace FENVAVEL.Echo.Network
{
    public static class NetworkUtils
    {
        private static readonly TraceQueue Log = new TraceQueue("NetworkUtils");

        /// <summary>
        /// Accepts six two-digit hex groups joined by colon, dot or hyphen; the separators may be
        /// mixed, as in 01:23-45.67:89:AB.
        /// </summary>
        public static readonly Regex MacAddressRegex = new Regex(@"^(?:[0-9A-Fa-f]{2}[:.-]){5}(?:[0-9A-Fa-f]{2})$");

        /// <summary>
        /// Serializes rebuilds triggered by network change events; the lazy first load in
        /// NetworkInterfaces does not take it.
        /// </summary>
        private static object _lock = new object();
        /// <summary>
        /// Null until NetworkInterfaces is first read; UpdateNetworkInterfaces relies on that to
        /// skip rebuilds before anyone has asked for the list.
        /// </summary>
        private static List<InterfaceInfo> _interfaces;

        /// <summary>
        /// Raised from a network change callback, inside the rebuild lock, with the newly built
        /// list.
        /// </summary>
        public static event Action<IEnumerable<InterfaceInfo>> NetworkInterfacesChanged;

        /// <summary>
        /// Returns the cached list itself; a later rebuild replaces the reference rather than
        /// modifying the list.
        /// </summary>
        public static IEnumerable<InterfaceInfo> NetworkInterfaces {
            get {
                if(_interfaces == null) {
                    _interfaces = GetInterfaces();
                }
                return _interfaces;
            }
        }

        static NetworkUtils()
        {
            NetworkChange.NetworkAddressChanged += (s, e) => UpdateNetworkInterfaces();
            NetworkChange.NetworkAvailabilityChanged += (s, e) => UpdateNetworkInterfaces();
        }

        /// <summary>
        /// Materialized with ToList, so the caller gets a snapshot of the connected interfaces that
        /// have an IPv4 address.
        /// </summary>
        public static IEnumerable<IPAddress> GetInterfaceIPAddresses()
        {
            return NetworkInterfaces.Where(ni => ni.IsConnected && !ni.IPAddress.IsEmpty())
                                    .Select(ni => ni.IPAddress)
                                    .ToList();
        }

        /// <summary>
        /// Same snapshot as GetInterfaceIPAddresses, limited to interfaces that CreateInterface
        /// classed as 100 Gbit/s.
        /// </summary>
        public static IEnumerable<IPAddress> Get100GInterfaceIPAddresses()
        {
            return NetworkInterfaces.Where(ni => ni.IsConnected && !ni.IPAddress.IsEmpty() && ni.NetSpeed == NetSpeed.Gbps100)
                                    .Select(ni => ni.IPAddress)
                                    .ToList();
        }

        public static string CidrToMask(int cidr)
        {
            if(cidr <= 0) { 
                return @"0.0.0.0";
            }


            // For cidr 24 the shift is 8, giving 0xFFFFFF00.
            var bitString = uint.MaxValue << (32 - Math.Min(cidr, 32));
            // GetBytes returns the value in host byte order. On a little-endian host 0xFFFFFF00
            // becomes 00 FF FF FF, and Reverse yields FF FF FF 00, which IPAddress prints as
            // 255.255.255.0.
            var netmask = BitConverter.GetBytes(bitString).Reverse().ToArray();

            return new IPAddress(netmask).ToString();
        }

        /// <summary>
        /// Unparseable text gives 0; an IPv6 mask is counted over all sixteen of its bytes.
        /// </summary>
        public static int MaskToCIDR(string subnetMask)
        {
            if(!IPAddress.TryParse(subnetMask, out var ip)) {
                return 0;
            }

            var bytes = ip.GetAddressBytes();

            int masks = 0;
            foreach(var mask in bytes)
            {
                for(var b = mask; b > 0; b <<= 1) {
                    masks++;
                }
            }

            return masks;
        }

        /// <summary>
        /// Where is deferred, so the filter runs only when the result is enumerated.
        /// </summary>
        public static IEnumerable<NetworkInterface> GetValidNetworkInterfaces()
        {
            return NetworkInterface.GetAllNetworkInterfaces()
                                   .Where(i => IsValidCommunicationInterface(i));
        }

        /// <summary>
        /// Used here and by NodeDiscovery's mDNS service discovery to choose interfaces. Rejects
        /// null, loopback, the reserved embedded-platform interfaces and any interface whose
        /// hardware address is not six bytes.
        /// </summary>
        public static bool IsValidCommunicationInterface(NetworkInterface ni)
        {
            if(ni == null) {
                return false;
            }

            if(ni.NetworkInterfaceType == NetworkInterfaceType.Loopback) {
                return false;
            }

            if(Constants.IsEmbeddedPlatform) {
                if(ni.Name == "ethRPU") { // reserved for RPU debugging
                    return false;
                }
                if(ni.Name == "dummy0") { // reserved for 1G communication
                    return false;
                }
                if(ni.Name == "1G-DSA-TPCv1") { // reserved for economy switch communication
                    return false;
                }
            }

            if(ni.GetPhysicalAddress()?.GetAddressBytes()?.Length != 6) { // only 48-bit MAC address supported
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs networkctl status for one interface and scans its text output. Returns false when
        /// the name is refused, when the command exits non-zero or when it throws. On true the
        /// outputs hold whatever was found, which may be nothing, and DnsServers is never null,
        /// even on failure.
        /// </summary>
        public static bool TryGetTpcInterfaceStatus(
            string interfaceName,
            out IPAddress Gateway,
            out IPAddress DhcpServer,
            out IList<IPAddress> DnsServers)
        {
            Gateway = null;
            DhcpServer = null;
            DnsServers = new List<IPAddress>();

            // The name is spliced into the command's argument string, so names that could be read
            // as an option, or split into several arguments, are refused before anything runs.
            if(!IsSafeCommandArgument(interfaceName)) {
                return false;
            }

            try {
                if(Common.Utils.ExecuteAndReadOutput("networkctl", $"status {interfaceName} --no-pager --no-legend -l -s -n 0", out var output) == 0) {
                    var lines = output.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                    for(var i = 0; i < lines.Length; i++) {
                        var line = lines[i].Trim();
                        if(line.StartsWith("Address:")) {
                            var token = "(DHCP4 via ";
                            var pos = line.IndexOf(token);
                            if(pos > -1 &&
                               IPAddress.TryParse(line.Substring(pos + token.Length, line.IndexOf(')') - (pos + token.Length)).Trim(), out IPAddress ip)) {
                                DhcpServer = ip;
                            }

                            continue;
                        }
                        if(line.StartsWith("Gateway:")) {
                            if(IPAddress.TryParse(GetValueFromNameValueLine(line), out IPAddress ip)) {
                                Gateway = ip;
                            }

                            continue;
                        }
                        if(line.StartsWith("DNS:")) {
                            if(IPAddress.TryParse(GetValueFromNameValueLine(line), out IPAddress ip)) {
                                DnsServers.Add(ip);
                            }
                            // A second DNS server may sit alone on the following line. It is taken
                            // only when that line has no colon, so a following Name: line, or an
                            // IPv6 address, is not read as one, and at most two servers are
                            // collected per DNS: line.
                            if(lines.Length > (i + 1) && !lines[i + 1].Contains(':') && IPAddress.TryParse(lines[i + 1].Trim(), out IPAddress ip2)) {
                                DnsServers.Add(ip2);
                            }

                            continue;
                        }
                    }

                    // A zero exit code counts as success even if none of the lines matched.
                    return true;
                }
            }
            catch(Exception e) {
                Log.Warn(e, $"Error while reading {interfaceName} interface status from networkctl: {e.Message}");
            }

            return false;
        }

        private static bool IsSafeCommandArgument(string value)
        {
            return !string.IsNullOrEmpty(value)
                   && !value.StartsWith("-")
                   && !value.Any(c => char.IsWhiteSpace(c) || char.IsControl(c) || c == '"' || c == '\'');
        }


        /// <summary>
        /// Handler for both system network change events; exceptions are logged rather than
        /// rethrown, since it runs on an event callback.
        /// </summary>
        private static void UpdateNetworkInterfaces()
        {
            try {
                if(_interfaces == null) {
                    // with lazy loading, we don't run this logic here yet
                    return;
                }

                lock(_lock) {
                    var newInterfaces = GetInterfaces();
                    // The lists are compared element by element in order, so
                    // NetworkInterfacesChanged fires only when the rebuilt list differs from the
                    // cached one by that comparison.
                    if(!newInterfaces.SequenceEqual(_interfaces)) { 
                        _interfaces = newInterfaces;
                        NetworkInterfacesChanged?.Invoke(_interfaces);
                    }
                }
            } catch (Exception e) {
                Log.Error(e, $"UpdateNetworkInterfaces Error: {e.Message}");
            }
        }

        /// <summary>
        /// Interfaces whose CreateInterface call failed come back as null and are left out, so one
        /// failing adapter does not empty the whole list.
        /// </summary>
        private static List<InterfaceInfo> GetInterfaces()
        {
            var interfaces = new List<InterfaceInfo>();
            foreach(var ni in GetValidNetworkInterfaces())
            {
                var interfaceInfo = CreateInterface(ni);
                if(interfaceInfo != null) {
                    interfaces.Add(interfaceInfo);
                }
            }
            return interfaces;
        }

        /// <summary>
        /// Builds one entry from a system interface; if any property query throws, it logs the
        /// error and returns null.
        /// </summary>
        private static InterfaceInfo CreateInterface(NetworkInterface networkInterface)
        {
            try
            {
                var ip = networkInterface.GetIPProperties();
                // Only the first IPv4 unicast address that passes IsInterNetworkGlobal is kept and
                // IPv6 addresses are ignored; an interface without such an address gets a null
                // IPAddress and SubnetMask.
                var ipv4Address = ip.UnicastAddresses?.FirstOrDefault(p => p.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork && p.Address.IsInterNetworkGlobal());

                var interfaceInfo = new InterfaceInfo()
                {
                    Name = networkInterface.Name,
                    IsConnected = networkInterface.OperationalStatus == OperationalStatus.Up,

                    MACAddress = networkInterface.GetPhysicalAddress(),

                    IPAddress = ipv4Address?.Address,
                    SubnetMask = ipv4Address?.IPv4Mask,
                };

                // On the embedded platform the two 100G ports are identified by Id and classed as
                // 100 Gbit/s regardless of their reported Speed.
                if (Constants.IsEmbeddedPlatform && (networkInterface.Id == "100G-1" || networkInterface.Id == "100G-2"))
                {
                    interfaceInfo.NetSpeed = NetSpeed.Gbps100;
                }
                else
                {
                    interfaceInfo.NetSpeed = GetNetSpeed(networkInterface.Speed);
                }

                // Gateway, DHCP and DNS are looked up only for interfaces that have a usable IPv4
                // address.
                if (!interfaceInfo.IPAddress.IsEmpty() && !interfaceInfo.IPAddress.IsLoopback())
                {
                    if (!Constants.IsEmbeddedPlatform)
                    {
                        try {                      
                                // Each lookup keeps only IPv4 entries; the first two DNS servers
                                // fill DNS_1 and DNS_2, and missing ones stay null.
                                interfaceInfo.Gateway = ip.GatewayAddresses?.FirstOrDefault(p => p.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)?.Address;
                                interfaceInfo.DHCPServer = ip.DhcpServerAddresses?.FirstOrDefault(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
                                var dnsServers = ip.DnsAddresses?.Where(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork).ToList();
                                interfaceInfo.DNS_1 = dnsServers?.ElementAtOrDefault(0);
                                interfaceInfo.DNS_2 = dnsServers?.ElementAtOrDefault(1);


                        } catch {
                             // some properties are not supported on every platform
                        }
                    }
                    else
                    {
                        // On the embedded platform these values come from networkctl; if that call
                        // fails they stay unset, but the entry is still returned.
                        if (TryGetTpcInterfaceStatus(interfaceInfo.Name, out var Gateway, out var DhcpServer, out var DnsServers))
                        {
                            interfaceInfo.DHCPServer = DhcpServer;
                            interfaceInfo.Gateway = Gateway;
                            interfaceInfo.DNS_1 = DnsServers.ElementAtOrDefault(0);
                            interfaceInfo.DNS_2 = DnsServers.ElementAtOrDefault(1);
                        }

                    }
                }

                return interfaceInfo;
            }
            catch(Exception e)
            {
                Log.Warn(e, $"Error while querying Network Interface {networkInterface.Name}: {e.Message}");
            }

            // ignore this network interface
            return null;
        }

        private static string GetValueFromNameValueLine(string line)
        {
            var token = line.Substring(line.IndexOf(':') + 1).Trim();
            var pos = token.IndexOf(' ');

            if(pos > 0) {
                return token.Substring(0, pos);
            }

            return token;
        }

        /// <summary>
        /// speed is in bits per second as reported by NetworkInterface.Speed. Each class is a lower
        /// bound, so both 10 Gbit/s and 2.5 Gbit/s map to Gbps1, while a negative value or anything
        /// below 10 Mbit/s gives Unknown.
        /// </summary>
        private static NetSpeed GetNetSpeed(long speed)
        {
            if(speed >= 100_000_000_000) {
                return NetSpeed.Gbps100;
            }
            if(speed >= 1_000_000_000) {
                return NetSpeed.Gbps1;
            }
            if(speed >= 100_000_000) {
                return NetSpeed.Mbps100;
            }
            if(speed >= 10_000_000) {
                return NetSpeed.Mbps10;
            }

            return NetSpeed.Unknown;
        }

        /// <summary>
        /// Maps an IPv4 multicast address onto the 01-00-5E MAC prefix by copying the address's low
        /// 23 bits. Only the first four address bytes are read, so the address must have at least
        /// four.
        /// </summary>
        public static ReadOnlyMemory<byte> CreateMulticastDestinationMACAddress(IPAddress address)
        {
            ulong MAC_PREFIX = 0x01005E000000;
            var addressBytes = address.GetAddressBytes();
            ulong n = 0;
            for(int i = 0; i < 4; i++) {
                n <<= 8;
                n |= addressBytes[i];
            }

            var macAddress = MAC_PREFIX | (n & 0b0000_0000_0111_1111_1111_1111_1111_1111);

            var memory = new Memory<byte>(new byte[8]);
            BinaryPrimitives.WriteUInt64LittleEndian(memory.Span, macAddress);
            // The value is written least significant byte first into eight bytes and the first six
            // are returned, so the result holds the MAC's 48 bits in little-endian order.
            return new ReadOnlyMemory<byte>(memory.ToArray(), 0, 6);
        }

        public static bool IsValidMacAddress(string macAddress)
        {
            if(macAddress == null) return false;
            return MacAddressRegex.IsMatch(macAddress);
        }
        /// <summary>
        /// Returns the six MAC bytes most significant first, or an empty array when the text fails
        /// IsValidMacAddress.
        /// </summary>
        public static byte[] GetBytesFromMacAddress(string macAddress)
        {
            if(IsValidMacAddress(macAddress)) {
                // Separators are stripped and the twelve hex digits are parsed as one number. For
                // 01-23-45-67-89-AB, GetBytes gives AB 89 67 45 23 01 00 00 on a little-endian
                // host; Take(6) drops the zero padding and Reverse yields 01 23 45 67 89 AB.
                return BitConverter.GetBytes(Int64.Parse(macAddress.Replace(":", string.Empty).Replace("-", string.Empty).Replace(".", string.Empty), System.Globalization.NumberStyles.HexNumber)).Take(6).Reverse().ToArray();
            }
            else {
                return new byte[] { };
            }
        }
    }
}

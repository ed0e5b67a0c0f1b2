/*
 * Contract for inspecting and reconfiguring adapters picked by description: setting IPv4 to static
 * or DHCP, pinging, and reporting status changes through NetworkStatusMgr's handler type.
 */
using System.Collections.Generic;
using FENVAVEL.Sys.Network;

namespace FENVAVEL.Sys.NetworkManager
{
    public interface INetworkManager
    {
        event NetworkStatusChangedHandler NetworkStatusChanged;

        IEnumerable<string> AvailableAdapterDescriptions();
        NetworkAdapter GetAdapter(string adapterDescription);
        SetToStaticIpResult SetStaticIPv4Address(string adapterDescription, string ipv4, string subnetMask, string? gateway = null, string? dnsSearchOrder = null);
        bool SetIPv4DHCP(string adapterDescription);
        bool? PingIPAddress(string ipv4);
        bool CheckIp4AddressDuplicated();
    }
}

/*
 * Forwards the network manager interface to the static NetworkStatusMgr and NetworkManagement
 * helpers, adding only event relaying and address parsing for ping. Each instance subscribes to
 * NetworkStatusMgr.NetworkChanged in its constructor and re-raises the event as its own, so
 * subscribers of this class hear system changes without touching the static helpers.
 */
using System.Collections.Generic;
using System.Net;
using FENVAVEL.Logging;
using FENVAVEL.Sys.Network;

namespace FENVAVEL.Sys.NetworkManager
{
    public class FenvavelSysNetworkManager : INetworkManager
    {
        private static readonly TraceQueue Log = new TraceQueue(typeof(FenvavelSysNetworkManager));

        public event NetworkStatusChangedHandler NetworkStatusChanged = (a, c) => { };

        public FenvavelSysNetworkManager()
        {
            // The subscription is never removed, so each constructed instance stays attached to
            // the static event.
            NetworkStatusMgr.NetworkChanged += (sender, args) =>
            {
                Log.Trace("Passing network changed event along...");
                NetworkStatusChanged(this, args);
            };
        }

        public IEnumerable<string> AvailableAdapterDescriptions()
        {
            return NetworkStatusMgr.GetAvailableAdapterDescriptions();
        }

        public NetworkAdapter GetAdapter(string adapterDescription)
        {
            return NetworkStatusMgr.GetAdapterByDescription(adapterDescription);
        }

        public SetToStaticIpResult SetStaticIPv4Address(string adapterDescription, string ipv4, string subnetMask, string? gateway = null, string? dnsSearchOrder = null)
        {
            return NetworkManagement.SetStaticIPv4Address(adapterDescription, ipv4, subnetMask, gateway, dnsSearchOrder);
        }

        public bool CheckIp4AddressDuplicated() => NetworkManagement.CheckIP4AddressDuplicated();

        public bool SetIPv4DHCP(string adapterDescription) => NetworkManagement.SetIPv4DHCP(adapterDescription);

        public bool? PingIPAddress(string ipv4)
        {
            // Returns null, not false, for text that fails to parse, so callers can tell bad input
            // apart from an unanswered ping. TryParse also accepts IPv6 text.
            if (!IPAddress.TryParse(ipv4, out var address))
            {
                Log.Error("{0} is not valid IPv4 Address.", ipv4);
                return null;
            }
            return NetworkStatusMgr.Ping(address);
        }
    }
}

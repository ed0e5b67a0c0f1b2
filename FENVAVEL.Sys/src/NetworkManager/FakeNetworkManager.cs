/*
 * Stands in for a real network manager with one in-memory adapter that every method reads or
 * changes, so callers can run without touching the machine's network settings. Address changes
 * overwrite the adapter's IPv4 fields and then raise NetworkStatusChanged, while pings and
 * duplicate checks always report false.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Net.NetworkInformation;
using FENVAVEL.Sys.Network;

namespace FENVAVEL.Sys.NetworkManager
{
    [ExcludeFromCodeCoverage]
    public class FakeNetworkManager : INetworkManager
    {
        private readonly NetworkAdapter _networkAdapter;

        /// <summary>
        /// Starts with an empty handler, so raising the event needs no null check even before
        /// anyone subscribes.
        /// </summary>
        public event NetworkStatusChangedHandler NetworkStatusChanged = (a, c) => { };

        public FakeNetworkManager()
        {
            _networkAdapter = new NetworkAdapter()
            {
                Available = true,
                Description = "Fake Network Adapter",
                MacAddress = PhysicalAddress.Parse("30-40-50-60-70-80")
            }; 
            // Seeds the fixed DHCP address. The event this raises reaches only the empty default
            // handler, since nothing can have subscribed yet.
            SetIPv4DHCP("");
        }

        public IEnumerable<string> AvailableAdapterDescriptions()
        {
            return new List<string>() { _networkAdapter.Description };
        }

        public NetworkAdapter GetAdapter(string adapterDescription)
        {
            // The description is ignored, so every caller gets the same instance and sees later
            // address changes on it.
            return _networkAdapter;
        }

        public SetToStaticIpResult SetStaticIPv4Address(string adapterDescription, string ipv4, string subnetMask, string? gateway = null, string? dnsSearchOrder = null)
        {
            // A malformed ipv4 throws here before anything changes. A malformed mask throws after
            // the address is already set, and no event is raised.
            _networkAdapter.IPv4Address = IPAddress.Parse(ipv4);
            _networkAdapter.IPv4Mask = IPAddress.Parse(subnetMask);
            _networkAdapter.DefaultGateway = IPAddress.None;
            RaiseNetworkChanged();
            return SetToStaticIpResult.Success;
        }

        public bool SetIPv4DHCP(string adapterDescription)
        {
            _networkAdapter.IPv4Address = IPAddress.Parse("10.0.0.80");
            _networkAdapter.IPv4Mask = IPAddress.Parse("255.255.255.0");
            _networkAdapter.DefaultGateway = IPAddress.None;
            RaiseNetworkChanged();
            return true;
        }

        private void RaiseNetworkChanged()
        {
            NetworkStatusChanged(this,
                new NetworkStatusChangedArgs(_networkAdapter.Available, true, _networkAdapter.Description, null));
        }

        public bool? PingIPAddress(string ipv4)
        {
            return false;
        }

        public bool CheckIp4AddressDuplicated() => false;
    }
}

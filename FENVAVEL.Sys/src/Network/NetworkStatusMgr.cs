/*
 * Tracks the machine's network adapters in one shared snapshot list, which the static constructor
 * fills and every Update replaces whole. Lookups copy or search that list under a lock. Update
 * compares a fresh read with the snapshot by adapter Guid to decide which changes to raise. The
 * address helpers build on the available adapters and drop loopback and adapters without IPv4.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using FENVAVEL.Logging;

namespace FENVAVEL.Sys.Network
{
    /// <summary>
    /// Keeps a snapshot of this machine's network adapters. Update (also run whenever the system
    /// reports an address or availability change) refreshes it and raises NetworkChanged for each
    /// adapter that came, went, or changed its availability or IPv4 address.
    /// </summary>
    public static class NetworkStatusMgr
    {
        private static readonly TraceQueue Log = new TraceQueue(typeof(NetworkStatusMgr));

        /// <summary>
        /// Guards _adapters. The list is never changed in place, only swapped, so a reader holding
        /// the lock always sees one whole snapshot.
        /// </summary>
        private static readonly object _lock = new object();
        private static List<NetworkAdapter> _adapters;

        public static event NetworkStatusChangedHandler NetworkChanged;

        /// <summary>
        /// Runs on first use of the class. The system change events may arrive on other threads,
        /// which is why every reader of _adapters takes the lock. The handlers stay subscribed for
        /// the life of the process.
        /// </summary>
        static NetworkStatusMgr()
        {
            _adapters = ReadAdapters();
            NetworkChange.NetworkAddressChanged += (s, e) => Update();
            NetworkChange.NetworkAvailabilityChanged += (s, e) => Update();
        }

        /// <summary>
        /// Adapters that are up (or, like loopback on Linux, report no state), loopback included.
        /// </summary>
        public static IEnumerable<NetworkAdapter> AvailableNetworkAdapters
        {
            get
            {
                // ToList hands out a copy, so callers can enumerate it freely while Update swaps
                // the list.
                lock (_lock)
                    return _adapters.Where(a => a.Available).ToList();
            }
        }

        public static IEnumerable<string> GetAvailableAdapterDescriptions() => AvailableNetworkAdapters.Select(a => a.Description).ToList();

        /// <summary>
        /// Returns the first match or null; if two adapters share a description, the later ones
        /// cannot be reached this way.
        /// </summary>
        public static NetworkAdapter GetAdapterByDescription(string description)
        {
            lock (_lock)
                return _adapters.FirstOrDefault(a => a.Description == description);
        }

        public static NetworkAdapter GetAdapterByName(string name)
        {
            lock (_lock)
                return _adapters.FirstOrDefault(a => a.Name == name);
        }

        /// <summary>
        /// Take an adapter that was down and comes up with a new address: JustPlugedIn and
        /// AddressChanged are both true, and one event is raised. One that stays up with the same
        /// address raises none. One that newly appears while down also raises none.
        /// </summary>
        public static void Update()
        {
            // The adapters are read before the lock is taken, so slow system calls never block
            // lookups.
            var adapters = ReadAdapters();
            var changes = new List<NetworkStatusChangedArgs>();

            lock (_lock)
            {
                foreach (var adapter in adapters)
                {
                    var old = _adapters.FirstOrDefault(a => a.Guid == adapter.Guid);
                    adapter.JustPlugedIn = adapter.Available && (old == null || !old.Available);
                    // A newly seen adapter never counts as a changed address. The static Equals
                    // treats null against an address as a change, so gaining or losing IPv4
                    // reports true.
                    adapter.AddressChanged = old != null && !Equals(old.IPv4Address, adapter.IPv4Address);

                    if (adapter.JustPlugedIn || adapter.AddressChanged || (old != null && old.Available != adapter.Available))
                        changes.Add(new NetworkStatusChangedArgs(adapter.Available, adapter.AddressChanged, adapter.Description, adapter.IPv4Address));
                }

                // Adapters missing from the new read are reported as unavailable, with no address.
                foreach (var gone in _adapters.Where(o => adapters.All(a => a.Guid != o.Guid)))
                    changes.Add(new NetworkStatusChangedArgs(false, false, gone.Description));

                _adapters = adapters;
            }

            // Raised outside the lock, so handlers may query the new snapshot.
            foreach (var change in changes)
                NetworkChanged?.Invoke(null, change);
        }

        /// <summary>
        /// Waits up to 1000 ms. A timeout or any other non-success status gives false, and a
        /// PingException is logged and gives false. Other exceptions propagate.
        /// </summary>
        public static bool Ping(IPAddress address)
        {
            try
            {
                using (var ping = new System.Net.NetworkInformation.Ping())
                    return ping.Send(address, 1000).Status == IPStatus.Success;
            }
            catch (PingException e)
            {
                Log.Warn(e, "Ping to {0} failed.", address);
                return false;
            }
        }

        /// <summary>
        /// The IPv4 address of the first available adapter that is not loopback, or null.
        /// </summary>
        public static IPAddress GetFirstLocalIPAddress() => GetLocalIPAddresses().FirstOrDefault();

        public static string[] GetLocalIPAddressList() => GetLocalIPAddresses().Select(a => a.ToString()).ToArray();

        public static bool IsNetworkAvailable() => NetworkInterface.GetIsNetworkAvailable();

        private static IEnumerable<IPAddress> GetLocalIPAddresses()
        {
            return AvailableNetworkAdapters
                .Select(a => a.IPv4Address)
                .Where(ip => ip != null && !IPAddress.IsLoopback(ip));
        }

        private static List<NetworkAdapter> ReadAdapters()
        {
            return NetworkInterface.GetAllNetworkInterfaces().Select(nic =>
            {
                var props = nic.GetIPProperties();
                var ipv4 = props.UnicastAddresses.FirstOrDefault(u => u.Address.AddressFamily == AddressFamily.InterNetwork);
                return new NetworkAdapter
                {
                    Guid = nic.Id,
                    Name = nic.Name,
                    Description = nic.Description,
                    DNSSuffix = props.DnsSuffix,
                    IPv4Address = ipv4?.Address,
                    IPv4Mask = ipv4?.IPv4Mask,
                    IPv6Address = props.UnicastAddresses.Select(u => u.Address).Where(a => a.AddressFamily == AddressFamily.InterNetworkV6).ToList(),
                    DefaultGateway = props.GatewayAddresses.Select(g => g.Address).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork),
                    DNSServer = props.DnsAddresses.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork),
                    Available = nic.OperationalStatus == OperationalStatus.Up || nic.OperationalStatus == OperationalStatus.Unknown,
                    MacAddress = nic.GetPhysicalAddress()
                };
            }).ToList();
        }
    }
}

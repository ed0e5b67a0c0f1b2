/*
 * Keeps one InterfaceEssenceMulticastManager per network interface name and hands each one the
 * multicast groups wanted on that interface. UpdateSubscriptions creates a manager the first time
 * a name matches an interface returned by NetworkUtils.GetValidNetworkInterfaces. Startup runs one
 * refresh and then listens for address and availability changes. On each change, every known
 * manager receives the current NetworkInterface with its name so it can rebind its socket. Both
 * the change path and the update path hold _lock, so they never interleave. Close unhooks the
 * events and disposes the managers.
 */
using FENVAVEL.Logging;
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net;
using System.Net.Sockets;
using StructLinq;

namespace FENVAVEL.Echo.Network
{
    public class EssenceMulticastManager : IEssenceMulticastManager
    {
        private static readonly TraceQueue Log = new TraceQueue(nameof(EssenceMulticastManager));

        private bool disposedValue;

        /// <summary>
        /// Keyed by NetworkInterface.Name; a manager is added only when that name is found among
        /// the valid interfaces.
        /// </summary>
        private readonly Dictionary<string, InterfaceEssenceMulticastManager> _interfaceManagers = new Dictionary<string, InterfaceEssenceMulticastManager>();
        private readonly object _lock = new object();

        public EssenceMulticastManager()
        {
        }

        public void Startup()
        {
            // With no managers yet, as at first startup before any UpdateSubscriptions, this loop
            // does nothing.
            NetworkInterfacesChanged();

            NetworkChange.NetworkAddressChanged += NetworkChanged;
            NetworkChange.NetworkAvailabilityChanged += NetworkChanged;
        }

        public void Close()
        {
            NetworkChange.NetworkAddressChanged -= NetworkChanged;
            NetworkChange.NetworkAvailabilityChanged -= NetworkChanged;

            // Disposed managers stay in the map; Dispose reaches Close only once because of the
            // disposedValue guard.
            foreach (var ifaceMgr in _interfaceManagers.Values)
            {
                ifaceMgr.Dispose();
            }
        }

        private void NetworkChanged(object sender, EventArgs args)
        {
            NetworkInterfacesChanged();
        }

        private void NetworkInterfacesChanged()
        {
            try
            {
                // The lock spans the whole loop, so UpdateSubscriptions cannot add to the
                // Dictionary while its keys are being enumerated.
                lock (_lock)
                foreach (var ifaceName in _interfaceManagers.Keys)
                {
                    // The interface list is fetched again for each known name; a name no longer
                    // listed is skipped and its manager keeps its previous state.
                    foreach (var netintf in NetworkUtils.GetValidNetworkInterfaces())
                    {
                        if (netintf.Name == ifaceName)
                        {
                            _interfaceManagers[ifaceName].NetworkInterfaceChanged(netintf);
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Logged rather than rethrown, so an error doesn't escape into Startup or the
                // NetworkChange callback.
                Log.Error(e, "NetworkInterfacesChanged Error: " + e.Message);
            }
        }

        public void UpdateSubscriptions(Dictionary<string, IReadOnlyList<IPAddress>> subscriptions)
        {
            lock (_lock)
            foreach (var item in subscriptions.ToStructEnumerable())
            {
                var interfaceName = item.Key;

                if (!_interfaceManagers.ContainsKey(interfaceName))
                {
                    // We don't have a manager for this interfaceName yet...maybe it's a new interface?
                    // Find it in the list and add a manager for it
                    foreach (var netintf in NetworkUtils.GetValidNetworkInterfaces())
                    {
                        if (netintf.Name == interfaceName)
                        {
                            // Found it...add it to our list
                            _interfaceManagers[interfaceName] = new InterfaceEssenceMulticastManager(netintf);
                            break;
                        }
                    }
                }

                // Good. We have a manager for this interface
                if (_interfaceManagers.ContainsKey(interfaceName))
                {
                    // The whole list is passed on, and the interface manager works out which
                    // groups to join and which to leave.
                    _interfaceManagers[interfaceName].UpdateGroupMembership(item.Value);
                }
                else if (TraceQueue.TraceEnabled)
                    Log.Trace("Cannot find network interface " + interfaceName + " to update multicast groups. Ignoring.");
            }
        }
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    Close();
                }
                // Set after Close so a second Dispose call does nothing.
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}

/*
 * Keeps one interface's joined multicast groups matched to the list it was last asked for.
 * UpdateGroupMembership compares the requested list with _multicastGroups: groups already present
 * are carried over, new ones are joined and leftovers are dropped. Three lists are swapped rather
 * than reallocated. NetworkInterfaceChanged detects a status or address change, replaces the
 * socket, binds it when the interface is Up with a global IPv4 address, and replays the previous
 * group list on it. While no socket is bound, JoinGroup still reports success, so requested groups
 * stay recorded and are joined at the next bind.
 */
using FENVAVEL.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using StructLinq;

namespace FENVAVEL.Echo.Network
{
    /// <summary>
    /// One UDP socket per interface, bound to that interface's first global IPv4 address;
    /// multicast groups are joined through it. All state changes go through _lock.
    /// </summary>
    internal class InterfaceEssenceMulticastManager : IDisposable
    {
        private static readonly TraceQueue Log = new TraceQueue(nameof(InterfaceEssenceMulticastManager));

        /// <summary>
        /// Null while the interface is not Up; replaced with a new socket, never rebound, on each
        /// relevant change.
        /// </summary>
        private Socket _socket;
        /// <summary>
        /// Groups recorded as joined, or pending while unbound. During a diff, matched entries are
        /// overwritten with IPAddress.Any so only unmatched ones remain to be left.
        /// </summary>
        private List<IPAddress> _multicastGroups = new List<IPAddress>(64);
        /// <summary>
        /// Scratch list that gathers the result of a diff and is then swapped into
        /// _multicastGroups.
        /// </summary>
        private List<IPAddress> _newMulticastGroups = new List<IPAddress>(64);
        /// <summary>
        /// Holds the previous group list while it is replayed on a newly bound socket.
        /// </summary>
        private List<IPAddress> _networkChangeMulticastGroups = new List<IPAddress>(64);

        private readonly object _lock = new object();

        public NetworkInterface NetInterface;
        public IPEndPoint EndPoint;

        private readonly IPAddressEqualityComparer _ipComparer = new IPAddressEqualityComparer();
        /// <summary>
        /// Starting at Unknown makes the first call count as a status change unless the interface
        /// itself reports Unknown.
        /// </summary>
        private OperationalStatus _netInterfaceStatus = OperationalStatus.Unknown;

        public InterfaceEssenceMulticastManager(NetworkInterface intf)
        {
            Log.Info("Creating InterfaceEssenceMulticastManager for interface " + intf.Name);
            // The socket is still null here, so the outdated check is skipped and a socket is
            // built if the interface is Up.
            NetworkInterfaceChanged(intf, false);
        }

        public void NetworkInterfaceChanged(NetworkInterface intf, bool logChangeMessage = true)
        {
            lock (_lock)
            {
                Log.Trace("Processing Network change event for " + intf.Name);

                if (_socket != null)
                {
                    // An unchanged status and bound address keep the existing socket and its
                    // memberships.
                    if (!SocketBindIsOutdated(intf))
                    {
                        Log.Trace("Socket bind for " + intf.Name + " is good");
                        return;
                    }

                    // Closing the socket drops its memberships, but _multicastGroups is kept so
                    // they can be replayed on the next bind.
                    _socket.Close();
                    _socket.Dispose();
                    _socket = null;
                }

                // True whenever the status differs from the last one seen, in either direction; it
                // only decides whether the status is logged below.
                var wasDown = _netInterfaceStatus != intf.OperationalStatus;
                NetInterface = intf;
                _netInterfaceStatus = intf.OperationalStatus;
                // Any status other than Up leaves no socket, and the recorded groups wait for a
                // later Up.
                if (_netInterfaceStatus != OperationalStatus.Up)
                {
                    // We'll still keep a reference to the interface for future use
                    // but let's clear the groups out and wait until the interface is avtive
                    if (wasDown)
                    {
                        Log.Info($"Interface {NetInterface.Name} is {_netInterfaceStatus}");
                    }
                    return;
                }

                if (logChangeMessage)
                {
                    Log.Info("Interface " + NetInterface.Name + " has changed. Creating new socket");
                }

                _socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                // Set before Bind, since the option only affects binds made after it.
                _socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);

                var unicastAddress = NetInterface.GetIPProperties().UnicastAddresses?.FirstOrDefault(p => p.Address.AddressFamily == AddressFamily.InterNetwork && p.Address.IsInterNetworkGlobal());
                // No global IPv4 address means no socket binding; JoinGroup then only records groups
                // until a later change binds one.
                if (unicastAddress == null)
                {
                    Log.Warn("Interface " + NetInterface.Name + " has no IP address. Not binding socket. Any multicast groups previously joined are no longer valid until a socket is bound");
                    // The new socket stays unbound and EndPoint keeps its old value;
                    // SocketBindIsOutdated sees the unbound socket on the next change and a new
                    // one is tried.
                    return;
                }
                var ipaddr = unicastAddress.Address ?? IPAddress.None;
                Log.Info($"Binding socket on {NetInterface.Name} to local IP address {ipaddr}");

                // Port 0 lets the system choose; only the address matters, because it also names
                // the interface in each MulticastOption.
                EndPoint = new IPEndPoint(ipaddr, 0);
                _socket.Bind(EndPoint);

                // Swap the two lists to save deallocation/allocation time.
                var tmp = this._multicastGroups;
                _multicastGroups = _networkChangeMulticastGroups;
                _networkChangeMulticastGroups = tmp;
                _multicastGroups.Clear();

                InternalLockedUpdateGroupMembership(_networkChangeMulticastGroups);
            }
        }

        /// <summary>
        /// The caller passes the full wanted set, not a list of additions.
        /// </summary>
        public void UpdateGroupMembership(IReadOnlyList<IPAddress> groups)
        {
            lock (_lock)
            {
                InternalLockedUpdateGroupMembership(groups);
            }
        }

        private void InternalLockedUpdateGroupMembership(IReadOnlyList<IPAddress> groups)
        {
            // After the last swap this still holds the list from the call before, so it must be
            // emptied first.
            _newMulticastGroups.Clear();

            for (int i = 0; i < groups.Count; i++)
            {
                var groupToJoin = groups[i];

                var alreadyInList = false;
                for (int j = 0; j < _multicastGroups.Count; j++)
                {
                    if (_multicastGroups[j].Equals(groupToJoin))
                    {
                        _newMulticastGroups.Add(_multicastGroups[j]);
                        // Marking the slot with Any instead of removing it keeps indices stable
                        // and lets LeaveGroup skip it.
                        _multicastGroups[j] = IPAddress.Any;
                        alreadyInList = true;
                        break;
                    }
                }

                if (!alreadyInList)
                {
                    // A failed join is left out of the new list, so the next update tries it
                    // again.
                    if (JoinGroup(groupToJoin))
                    {
                        _newMulticastGroups.Add(groupToJoin);
                    }
                }
            }

            // At this point any groups left in the list are no longer requested
            foreach (var group in _multicastGroups.ToStructEnumerable())
            {
                // Only unrequested groups remain here. For example, current {A,B} and request
                // {B,C}: B is carried over, C is joined and A is left.
                LeaveGroup(group);
            }

            // The swap makes the collected list current, and the old list becomes scratch for the
            // next call.
            var tmp = _multicastGroups;
            _multicastGroups = _newMulticastGroups;
            _newMulticastGroups = tmp;
        }

        /// <summary>
        /// Called only when a socket exists; a true result makes the caller replace the socket.
        /// </summary>
        public bool SocketBindIsOutdated(NetworkInterface newIntf)
        {
            if (newIntf.OperationalStatus != _netInterfaceStatus)
                return true;

            if (!_socket.IsBound)
                return true;

            var ipProps = newIntf.GetIPProperties();
            if (ipProps.UnicastAddresses == null)
                return true; // Weren't bound before either, no IP address

            // None is the fallback stored when the chosen unicast entry has no address, so such a
            // bind is always redone.
            if (EndPoint.Address.Equals(IPAddress.None))
                return true;

            // The bind stays valid while its address is still listed; a new address added next to
            // the old one does not trigger a rebind.
            return !ipProps.UnicastAddresses.Any(ip => object.Equals(ip.Address, EndPoint.Address));
        }

        private void LeaveGroup(IPAddress group)
        {
            // Any marks slots already matched in the diff, so they are skipped; null is treated
            // the same way.
            if ((group ?? IPAddress.Any).Equals(IPAddress.Any))
            {
                return;
            }

            // With no bound socket there is no membership to drop; the group simply isn't carried
            // into the new list.
            if (_socket == null || !_socket.IsBound)
            {
                Log.Warn($"Socket for interface {NetInterface.Name} is not bound. Group {group} will be removed from join list");
                return;
            }

            Log.Info($"Leaving multicast group {group} on interface {NetInterface.Name}");

            try
            {
                // The bound local address chooses the interface for the membership, matching the
                // address JoinGroup used.
                IPAddress multicastAddr = EndPoint.Address;
                MulticastOption mcOption = new MulticastOption(group, multicastAddr);
                _socket.SetSocketOption(SocketOptionLevel.IP,
                    SocketOptionName.DropMembership,
                    mcOption);
            }
            catch (Exception ex)
            {
                Log.Error($"Error leaving multicast group {group} on interface {NetInterface.Name}: {ex}");
            }
        }

        private bool JoinGroup(IPAddress group)
        {
            // Any or null is never joined, and returning false keeps it out of the list.
            if ((group ?? IPAddress.Any).Equals(IPAddress.Any))
            {
                return false;
            }

            if (_socket == null || !_socket.IsBound)
            {
                // We cache the group request and hold onto it in case the interface goes up
                Log.Warn($"Socket for interface {NetInterface.Name} is not bound. Group {group} will be added to join list and will be joined when a socket is bound");
                // Returning true keeps the group in the list, and the next bind replays it through
                // JoinGroup.
                return true;
            }

            Log.Info($"Joining multicast group {group} on interface {NetInterface.Name}");
            try
            {
                IPAddress multicastAddr = EndPoint.Address;
                MulticastOption mcOption = new MulticastOption(group, multicastAddr);
                _socket.SetSocketOption(SocketOptionLevel.IP,
                    SocketOptionName.AddMembership,
                    mcOption);
                return true;
            }
            catch (Exception ex)
            {
                // The comment marks 98 as address in use; that case counts as joined, so the group
                // stays in the list.
                if (ex is SocketException socketEx && socketEx.ErrorCode == 98)
                {
                    // Address in use.
                    return true;
                }
                Log.Error($"Error joining multicast group {group} on interface {NetInterface.Name}: {ex}");
                // Returning false keeps the group out of the list, so a later update retries it.
                return false;
            }
        }

        /// <summary>
        /// Only the socket is released; the group lists are left as they are.
        /// </summary>
        public void Dispose()
        {
            if (_socket != null)
            {
                _socket.Close();
                _socket = null;
            }
        }
    }
}

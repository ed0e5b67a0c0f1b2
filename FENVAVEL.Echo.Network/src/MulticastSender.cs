/*
 * Sends multicast datagrams out of every usable local interface, using one UDP socket per local
 * unicast address. Each socket is bound to its address and the configured port, and its outgoing
 * multicast interface is set to the owning NIC. UpdateSenders creates sockets for addresses not
 * yet in _senders; it runs at construction and again on each network-change event. SendAsync sends
 * the message once over each socket whose NIC is up and drops sockets that raise a socket error,
 * so a later update can recreate them. Dispose unsubscribes from the events and closes every
 * socket.
 */
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace FENVAVEL.Echo.Network
{
    public class MulticastSender : IDisposable
    {
        private static readonly TraceQueue Log = new TraceQueue("MulticastSender");

        /// <summary>
        /// Local port used for every bound socket; 0 lets the operating system pick a port for each
        /// socket.
        /// </summary>
        private Int32 _localPort;
        private bool _isDisposed;

        /// <summary>
        /// Keyed by local unicast address, one socket per address. The concurrent dictionary lets
        /// network-change handlers add entries and SendAsync remove them while another thread
        /// enumerates it.
        /// </summary>
        private readonly ConcurrentDictionary<IPAddress, (UdpClient udp, NetworkInterface nic)> _senders = new ConcurrentDictionary<IPAddress, (UdpClient udp, NetworkInterface nic)>();

        public MulticastSender(Int32 localPort = 0)
        {
            _localPort = localPort;
            UpdateSenders();
            NetworkChange.NetworkAddressChanged += NetworkChanged;
            NetworkChange.NetworkAvailabilityChanged += NetworkChanged;
        }

        private void NetworkChanged(object sender, EventArgs e)
        {
            UpdateSenders();
        }

        public async Task SendAsync(IPEndPoint dest, byte[] message)
        {
            // After disposal, sends return immediately without error.
            if (_isDisposed)
                return;

            foreach (var sender in _senders)
            {
                // The NIC status is read at send time, so a downed interface is skipped but its
                // socket is kept for when it comes back up.
                if (sender.Value.nic.OperationalStatus == OperationalStatus.Up)
                {
                    try
                    {
                        // Sends run one after another, so a host with two up addresses sends the
                        // message twice, one socket at a time.
                        await sender.Value.udp.SendAsync(message, message.Length, dest).ConfigureAwait(false);
                    }
                    catch (Exception ex)
                    {
                        if (ex is SocketException se)
                        {
                            // We do not expect loopback.
                            if (!sender.Key.IsLoopback())
                                Log.Warn($"Sender {sender.Key} {nameof(SocketError)}.{se.SocketErrorCode}: {ex.Message}");
                            // The failed socket is disposed and its entry removed, which lets the
                            // next UpdateSenders run create a fresh socket if the address still
                            // exists.
                            sender.Value.udp.Dispose();
                            _senders.TryRemove(sender.Key, out _);
                        }
                        else
                        {
                            // Non-socket failures keep the socket for later sends.
                            Log.Warn($"Sender {sender.Key} failure: {ex.Message}");
                        }
                    }
                }
            }
        }

        private void UpdateSenders()
        {
            try
            {
                var nics = NetworkUtils.GetValidNetworkInterfaces().Where(i => i.OperationalStatus == OperationalStatus.Up);
                // When no interface passes the filter, loopback interfaces are used instead.
                if (!nics.Any())
                    nics = NetworkInterface.GetAllNetworkInterfaces().Where(i => i.NetworkInterfaceType == NetworkInterfaceType.Loopback);

                foreach (var nic in nics)
                {
                    var nicProperties = nic.GetIPProperties();

                    // Unlike the receiver, there is no address-family filter, so both IPv4 and
                    // IPv6 addresses get sockets. ToList takes a snapshot of the addresses that
                    // have no socket yet.
                    foreach (var localAddress in nicProperties.UnicastAddresses.Where(x => x.Address.IsInterNetworkGlobal() && !_senders.Keys.Contains(x.Address)).Select(x => x.Address).ToList())
                    {
                        UdpClient sender = null;
                        try
                        {
                            var sourceEP = new IPEndPoint(localAddress, _localPort);
                            sender = new UdpClient(localAddress.AddressFamily);

                            switch (localAddress.AddressFamily)
                            {
                                case AddressFamily.InterNetwork:
                                    // Must be set before Bind so a fixed _localPort can be shared
                                    // with other sockets.
                                    sender.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                                    sender.Client.Bind(sourceEP);
                                    // The IPv4 option takes the interface index in network byte
                                    // order, hence HostToNetworkOrder; the IPv6 option below takes
                                    // the plain index.
                                    sender.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, IPAddress.HostToNetworkOrder(nicProperties.GetIPv4Properties().Index));
                                    break;
                                case AddressFamily.InterNetworkV6:
                                    sender.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                                    sender.Client.Bind(sourceEP);
                                    sender.Client.SetSocketOption(SocketOptionLevel.IPv6, SocketOptionName.MulticastInterface, nicProperties.GetIPv6Properties().Index);
                                    break;
                                default:
                                    throw new NotSupportedException($"Address family {localAddress.AddressFamily}.");
                            }
                            Log.Debug($"Will send via {sourceEP}");
                            // TryAdd fails if another thread added the same address in the
                            // meantime; the extra socket is disposed so only one socket exists per
                            // address.
                            if (!_senders.TryAdd(localAddress, (sender, nic)))
                            {
                                sender.Dispose();
                            }
                        }
                        catch (SocketException ex) when (ex.SocketErrorCode == SocketError.AddressNotAvailable)
                        {
                            // An unavailable address is skipped without logging.
                            sender?.Dispose();
                        }
                        catch (Exception ex)
                        {
                            // The address was not added, so it is tried again on the next network
                            // change.
                            Log.Error($"Cannot setup send socket for {localAddress}: {ex.Message}");
                            sender?.Dispose();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e, "UpdateSenders Error: " + e.Message);
            }
        }

        protected virtual void Dispose(Boolean disposing)
        {
            if (!_isDisposed)
            {
                if (disposing)
                {
                    try
                    {
                        NetworkChange.NetworkAddressChanged -= NetworkChanged;
                        NetworkChange.NetworkAvailabilityChanged -= NetworkChanged;
                        // Closes every socket, and Clear then leaves nothing for SendAsync to
                        // enumerate.
                        _senders.Values.ForEach(i => i.udp?.Close());
                        _senders.Clear();
                    }
                    catch (Exception e)
                    {
                        Log.Warn(e, "Error while disposing: " + e.Message);
                    }
                }
                // Once set, SendAsync returns early and later Dispose calls do nothing.
                _isDisposed = true;
            }
        }

        ~MulticastSender()
        {
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}

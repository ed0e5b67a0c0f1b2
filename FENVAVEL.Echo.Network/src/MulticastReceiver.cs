/*
 * Joins a multicast group on every suitable local interface address and raises MessageReceived for
 * each datagram that arrives on the group port. The constructor creates and binds one shared
 * socket, joins the group on the current addresses, starts a background receive loop, and then
 * subscribes to network-change events. Each event reruns UpdateLocalAddresses, which joins only
 * addresses not yet recorded in _localAddresses. Dispose cancels the loop, unsubscribes, drops all
 * handlers and disposes the socket.
 */
using FENVAVEL.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace FENVAVEL.Echo.Network
{
    public class MulticastReceiver : IDisposable
    {
        private static readonly TraceQueue Log = new TraceQueue("MulticastReceiver");

        private readonly IPAddress _group;
        private readonly UdpClient _receiver;

        private readonly CancellationTokenSource _cts = new CancellationTokenSource();

        /// <summary>
        /// Filled only by UpdateLocalAddresses after a join succeeds, so repeated network-change
        /// notifications skip addresses that are already joined.
        /// </summary>
        private readonly List<IPAddress> _localAddresses = new List<IPAddress>();

        private bool _isDisposed;

        public event EventHandler<UdpReceiveResult> MessageReceived;
        public IPEndPoint GroupEndpoint { get; private set; }

        public MulticastReceiver(IPAddress group, Int32 port)
        {
            _group = group;
            _receiver = new UdpClient(group.AddressFamily);
            // Must be set before Bind so other sockets can bind the same group port.
            _receiver.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            GroupEndpoint = new IPEndPoint(group, port);
            // On Windows the socket binds to the wildcard address; on other platforms the group
            // address itself is the bound local address.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                _receiver.Client.Bind(new IPEndPoint(IPAddress.Any, port));
            }
            else
            {
                _receiver.Client.Bind(new IPEndPoint(_group, port));
            }
            // Membership is joined after Bind and before the receive loop starts.
            UpdateLocalAddresses();

            // Returns at once; the receive loop runs on the thread pool.
            Listen(_receiver, _cts.Token);

            NetworkChange.NetworkAddressChanged += NetworkChanged;
            NetworkChange.NetworkAvailabilityChanged += NetworkChanged;
        }

        private void NetworkChanged(object sender, EventArgs e)
        {
            UpdateLocalAddresses();
        }

        private void UpdateLocalAddresses()
        {
            try
            {
                // When no interface passes the filter, loopback interfaces are used instead, so
                // the group is still joined locally.
                var nics = NetworkUtils.GetValidNetworkInterfaces().Where(i => i.OperationalStatus == OperationalStatus.Up);
                if (!nics.Any())
                    nics = NetworkInterface.GetAllNetworkInterfaces().Where(i => i.NetworkInterfaceType == NetworkInterfaceType.Loopback);

                // ToList takes a snapshot first, because the loop adds to _localAddresses, which
                // the Where clause reads.
                foreach (var localAddress in nics.SelectMany(GetNetworkInterfaceLocalAddresses).Where(i => !_localAddresses.Contains(i)).ToList())
                {
                    try
                    {
                        switch (localAddress.AddressFamily)
                        {
                            case AddressFamily.InterNetwork:
                                _receiver.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(_group, localAddress));
                                break;
                            case AddressFamily.InterNetworkV6:
                                // For IPv6, the interface is chosen by the address's ScopeId
                                // rather than by the address.
                                _receiver.Client.SetSocketOption(SocketOptionLevel.IPv6, SocketOptionName.AddMembership, new IPv6MulticastOption(_group, localAddress.ScopeId));
                                break;
                            default:
                                throw new NotSupportedException($"Address family {localAddress.AddressFamily}.");
                        }
                        // Recorded only after a successful join, so a failed address is tried
                        // again on the next network change.
                        _localAddresses.Add(localAddress);
                        Log.Info($"Joined multicast group {_group} on local address {localAddress}");
                    }
                    catch (Exception ex)
                    {
                        // A failure on one address is logged, and the remaining addresses are
                        // still tried.
                        Log.Warn($"Cannot join multicast group {_group} on local address {localAddress}: {ex.Message}");
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e, "UpdateLocalAddresses Error: " + e.Message);
            }
        }

        private void Listen(UdpClient receiver, CancellationToken ct)
        {
            _ = Task.Run(async () =>
              {
                  while (!ct.IsCancellationRequested)
                  {
                      try
                      {
                          var response = await receiver.ReceiveAsync();
                          // Each handler call runs on its own task, so a slow subscriber does not
                          // delay the next ReceiveAsync; messages may therefore reach handlers out
                          // of order.
                          _ = Task.Run(() => MessageReceived?.Invoke(this, response), ct);
                      }
                      catch (Exception ex)
                      {
                          // Other exceptions are logged, and the loop keeps receiving until the
                          // token is cancelled.
                          if (ex is OperationCanceledException)
                          {
                              // Silently end the receive loop.
                          }
                          else
                          {
                              Log.Error($"caught exception in {nameof(Listen)}: " + ex.Message);
                          }
                      }
                  }
              }, ct);
        }

        private IEnumerable<IPAddress> GetNetworkInterfaceLocalAddresses(NetworkInterface nic)
        {
            // Keeps only addresses of the group's address family that pass IsInterNetworkGlobal.
            return nic.GetIPProperties().UnicastAddresses
                .Where(x => x.Address.AddressFamily.Equals(_group.AddressFamily) && x.Address.IsInterNetworkGlobal()).Select(x => x.Address);
        }

        public override string ToString()
        {
            return GroupEndpoint.ToString();
        }

        protected virtual void Dispose(Boolean disposing)
        {
            if (!_isDisposed)
            {
                if (disposing)
                {
                    try
                    {
                        // Cancelling before the socket is disposed lets the loop see cancellation
                        // when the disposal interrupts the pending receive, so it exits instead of
                        // spinning.
                        _cts.Cancel();
                        NetworkChange.NetworkAddressChanged -= NetworkChanged;
                        NetworkChange.NetworkAvailabilityChanged -= NetworkChanged;
                        MessageReceived = null;
                        _receiver.Dispose();
                    }
                    catch (Exception e)
                    {
                        Log.Warn(e, "Error while disposing: " + e.Message);
                    }
                }
                // Set even if cleanup threw, so later calls do nothing.
                _isDisposed = true;
            }
        }

        ~MulticastReceiver()
        {
            // Passes false, so no managed objects are touched from the finalizer thread.
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}

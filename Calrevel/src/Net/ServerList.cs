/*
 * Listens on a UDP port (11118 by default) on a background thread. Packets recognised as server
 * pings add or replace an entry keyed by the sender's address string. Other valid packets long
 * enough to hold an event are raised as EventReceived. Entries are removed by expire once they
 * have not been seen for longer than Timeout; this runs after every ping and before every address
 * listing. All access to the dictionary is under a lock on it, because the receive thread and
 * callers share it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using FENVAVEL.Logging;
using FENVAVEL.Sys.Network;

namespace Calrevel.Net
{
    /// <summary>
    /// The servers heard on the event port: every server's DSCPing (each 5 s) adds or refreshes it; one silent for
    /// three pings is dropped.
    /// </summary>
    public class ServerList : IServerList
    {
        /// <summary>
        /// Entries whose LastSeen is older than this are dropped.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(15);
        private readonly int _port;
        private readonly Dictionary<string, ServerInfo> _servers = new Dictionary<string, ServerInfo>();
        private UdpClient _udp;
        private Thread _thread;

        public ServerList() : this(11118) { }
        public ServerList(int port) { _port = port; }

        public event Action ListChanged;
        /// <summary>Any other server event heard: sender address, event type and value.</summary>
        public event Action<IPAddress, ServerEventTypes, ushort> EventReceived;

        public bool IsRunning { get; private set; }
        public IPAddress LocalIPAddress => NetworkStatusMgr.GetFirstLocalIPAddress();

        public void Startup()
        {
            // A second Startup first closes the previous socket and thread.
            Shutdown();
            try
            {
                _udp = new UdpClient();
                // ReuseAddress is set before Bind so other sockets on the same host can bind the
                // same port.
                _udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                _udp.Client.Bind(new IPEndPoint(IPAddress.Any, _port));
                // A failed multicast join is only logged; the socket still receives packets sent
                // straight to the port.
                try { _udp.JoinMulticastGroup(IPAddress.Parse(UDPInterfaceBase.MultiCastIP)); }
                catch (Exception ex) { TraceQueue.Warn(this, "Server list could not join the multicast group: " + ex.Message); }
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, "Server list could not listen on port " + _port + ": " + ex.Message);
                // On failure IsRunning stays false and no thread is started.
                return;
            }
            IsRunning = true;
            _thread = new Thread(receive) { IsBackground = true, Name = "Server List" };
            _thread.Start();
        }

        public void Shutdown()
        {
            IsRunning = false;
            // Closing the socket ends a blocked Receive with an exception, which is not logged
            // because IsRunning is already false; Join then waits up to two seconds.
            _udp?.Close();
            _udp = null;
            _thread?.Join(2000);
            _thread = null;
        }

        public ServerInfo GetServer(string ipAddress)
        {
            lock (_servers)
                return _servers.TryGetValue(ipAddress ?? string.Empty, out var s) ? s : null;
        }

        public ServerInfo GetServerByGuid(Guid guid)
        {
            lock (_servers)
                return _servers.Values.FirstOrDefault(s => s.Guid == guid);
        }

        public string[] GetIPAddresses(bool includeSlaves)
        {
            // Stale servers are removed first so they are not listed.
            expire();
            lock (_servers)
                return _servers.Values.Where(s => includeSlaves || !s.IsSlave).Select(s => s.Address.ToString()).ToArray();
        }

        private void receive()
        {
            // A local copy, so Shutdown setting _udp to null does not affect the running loop.
            var udp = _udp;
            while (IsRunning)
            {
                try
                {
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] packet = udp.Receive(ref from);
                    if (!new UDPStateObject { buffer = packet }.IsValid())
                        continue;
                    ServerInfo info = ServerInfo.FromPing(packet, packet.Length, from.Address);
                    if (info == null)
                    {
                        // The event payload starts three bytes after the header: a little-endian
                        // 16-bit type, then a 16-bit value. For example, bytes 05 00 10 27 give
                        // type 5 and value 10000.
                        int d = UDPInterfaceBase.SyrovioUdpHeader.Length + 3;
                        if (packet.Length >= d + 4)
                            EventReceived?.Invoke(from.Address, (ServerEventTypes)(packet[d] | packet[d + 1] << 8), (ushort)(packet[d + 2] | packet[d + 3] << 8));
                        continue;
                    }
                    bool changed;
                    lock (_servers)
                    {
                        // A refreshed ping from a known server with the same Guid and Name is
                        // stored without counting as a change.
                        changed = !_servers.TryGetValue(info.Address.ToString(), out var known) || known.Guid != info.Guid || known.Name != info.Name;
                        _servers[info.Address.ToString()] = info;
                    }
                    // The non-short-circuit | makes expire run on every ping, even when the list
                    // has already changed.
                    if (changed | expire())
                        ListChanged?.Invoke();
                }
                catch (Exception ex)
                {
                    if (IsRunning)
                        TraceQueue.Debug(this, "Server list receive: " + ex.Message);
                }
            }
        }

        private bool expire()
        {
            lock (_servers)
            {
                // Stale keys are collected into a list first, because the dictionary cannot be
                // changed while it is being enumerated.
                var stale = _servers.Where(s => DateTime.Now - s.Value.LastSeen > Timeout).Select(s => s.Key).ToList();
                stale.ForEach(k => _servers.Remove(k));
                return stale.Count > 0;
            }
        }
    }
}

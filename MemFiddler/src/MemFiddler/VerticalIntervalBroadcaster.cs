/*
 * Broadcasts a vertical-interval payload over UDP to the broadcast address on a fixed port. It
 * sends one copy from a UdpClient bound to each connected network interface, plus loopback.
 * Startup builds the client set from the current interfaces and subscribes to interface changes,
 * which add and remove clients under a lock shared with sending. Shutdown unsubscribes and closes
 * every client. Sends are dropped while not connected, and each client counts its successful sends
 * for LogCounters.
 */
using System.Buffers.Binary;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using FENVAVEL.Echo.Network;
using FENVAVEL.Logging;

namespace MemFiddler;

public class VerticalIntervalBroadcaster
{
    public VerticalIntervalBroadcaster(ushort viDestPort)
    {
        _verticalIntervalDestEndpoint = new IPEndPoint(IPAddress.Broadcast, viDestPort);
    }
    public event Action ConnectionChanged;
    private readonly object _lock = new();
    /// <summary>
    /// ConnectionChanged fires only on a real change of value; a Startup while already connected
    /// raises it twice, once for false from Shutdown and once for true.
    /// </summary>
    public bool IsConnected { get => _isConnected; private set { if (_isConnected != value) { _isConnected = value; ConnectionChanged?.Invoke(); } } }

    class InterfaceSender
    {
        public UdpClient Client;
        public IPAddress InterfaceAddr;
        public long      BroadcastCount = 0;
    }

    private static TraceQueue Log = new TraceQueue(nameof(VerticalIntervalBroadcaster));

    private Dictionary<IPAddress, InterfaceSender> _senderUdpClients = new();
    private IPEndPoint _verticalIntervalDestEndpoint;
    private bool _isConnected;

    public void Startup()
    {
        // Clearing first keeps a repeated Startup from subscribing twice or leaving the old
        // clients open.
        Shutdown();

        NetworkInterfacesChanged(NetworkUtils.NetworkInterfaces);
        NetworkUtils.NetworkInterfacesChanged += NetworkInterfacesChanged;

        IsConnected = true;
    }

    public void Shutdown()
    {
        IsConnected = false;

        NetworkUtils.NetworkInterfacesChanged -= NetworkInterfacesChanged;
        foreach (var client in _senderUdpClients.Values)
        {
            client.Client?.Close();
        }
        _senderUdpClients.Clear();
    }

    readonly byte[] _viCountBuffer = new byte[sizeof(ulong)];
    readonly System.Text.StringBuilder _stringBuilder = new System.Text.StringBuilder(1024);

    public void LogCounters()
    {
        _stringBuilder.Clear();
        _stringBuilder.Append("VI Broadcast counts:");
        foreach (var interfaceSender in _senderUdpClients.Values)
        {
            // Each count is right-aligned in a 10-character field.
            _stringBuilder.AppendFormat("\n{0} : {1,10}", interfaceSender.InterfaceAddr, interfaceSender.BroadcastCount);
        }
        Log.Info(_stringBuilder.ToString());
    }

    public void SendVerticalIntervalMessage(ulong viCount)
    {
        // The count goes into the reused 8-byte buffer in little-endian order, so a count of 1 is
        // sent as 01 00 00 00 00 00 00 00.
        BinaryPrimitives.WriteUInt64LittleEndian(_viCountBuffer.AsSpan(), viCount);
        SendVerticalIntervalMessage(_viCountBuffer.AsSpan());
    }
    public void SendVerticalIntervalMessage(ReadOnlySpan<byte> viPayload)
    {
        if (!IsConnected) return;

        lock (_lock)
        {
            foreach (var interfaceSender in _senderUdpClients.Values)
            {
                try
                {
                    // BroadcastCount rises only after Send returns. Socket errors are ignored
                    // silently and other exceptions are only logged, so one failing interface
                    // doesn't stop the rest.
                    interfaceSender.Client?.Send(viPayload, _verticalIntervalDestEndpoint);
                    interfaceSender.BroadcastCount++;
                }
                catch (System.Net.Sockets.SocketException) { /* ignore */ }
                catch (Exception ex)
                {
                    Log.Warn($"Error while sending VerticalInterval from {(interfaceSender.Client?.Client?.LocalEndPoint as IPEndPoint)?.Address}: {ex}");
                }
            }
        }
    }

    private void NetworkInterfacesChanged(IEnumerable<InterfaceInfo> interfaces)
    {
        // Loopback is always kept, plus the address of each connected interface whose address is
        // not empty.
        var ipAddresses = new List<IPAddress>
        {
            IPAddress.Loopback,
        }.Concat(
            interfaces.Where(i => i.IsConnected && !i.IPAddress.IsEmpty()).Select(i => i.IPAddress)
        ).ToArray();

        lock (_lock)
        {
            // Remove missing network interfaces
            foreach (var addr in _senderUdpClients.Keys.Where(k => !ipAddresses.Contains(k)).ToList())
            {
                try
                {
                    _senderUdpClients[addr].Client?.Close();
                }
                catch (Exception ex)
                {
                    Log.Warn($"Error while closing UdpClient for interface with IP Address {addr}: {ex}");
                }
                _senderUdpClients.Remove(addr);
                Log.Info($"Removed UdpClient for interface with IP Address {addr}");
            }

            // Add new network interfaces
            foreach (var addr in ipAddresses)
            {
                if (!_senderUdpClients.ContainsKey(addr))
                {
                    try
                    {
                        // Port 0 lets the system choose the local port, and the client is bound to
                        // this interface's address. If creation fails, the address is not added,
                        // so it is tried again on the next change event.
                        var client = new UdpClient(new IPEndPoint(addr, 0))
                        {
                            EnableBroadcast = true,
                        };
                        var ifaceInfo = new InterfaceSender
                        {
                            Client = client,
                            InterfaceAddr = addr,
                            BroadcastCount = 0,
                        };
                        _senderUdpClients.Add(addr, ifaceInfo);
                        Log.Info($"Added UdpClient for interface with IP Address {addr}");
                    }
                    catch (Exception ex)
                    {
                        Log.Warn($"Could not create UDP Broadcast for [{addr}]: {ex.Message}");
                    }
                }
            }
        }
    }
}

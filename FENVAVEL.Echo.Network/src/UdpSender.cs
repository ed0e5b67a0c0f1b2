/*
 * Sends UDP datagrams through one UdpClient per local IP address, each bound to that address and
 * the shared local port. SetLocalIpAddresses brings the client list in line with the given
 * addresses, and Send writes through each matching client.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using FENVAVEL.Logging;

namespace FENVAVEL.Echo.Network;

public class UdpSender
{
    private readonly int _localPort;
    private static TraceQueue Log = new("UdpSender");

    private List<UdpClient> _udpClients = [];

    private ulong _packetsSent;
    public ulong PacketsSent => _packetsSent;

    /// <summary>
    /// A local port of 0 lets the OS pick a separate ephemeral port for each bound client.
    /// </summary>
    public UdpSender(int localPort = 0)
    {
        _localPort = localPort;
    }

    /// <summary>
    /// Inserts local interface IP Addresses to bind the multicast traffic to, and eliminates ones removed.
    /// </summary>
    public void SetLocalIpAddresses(IEnumerable<IPAddress> localIpAddresses)
    {
        // ToList takes a snapshot so removing from _udpClients does not invalidate the running
        // enumeration.
        foreach (var client in _udpClients.Where(c => !localIpAddresses.Contains(((IPEndPoint)c.Client.LocalEndPoint!).Address)).ToList())
        {
            _udpClients.Remove(client);
            client.Close();
        }

        foreach (var ip in localIpAddresses.Where(ip => !_udpClients.Any(c => ip.Equals(((IPEndPoint)c.Client.LocalEndPoint!).Address))))
        {
            // A bind failure throws out of this method, keeping clients already added.
            _udpClients.Add(new UdpClient(new IPEndPoint(ip, _localPort)));
        }
    }

    private void ClearClients()
    {
        _udpClients.ForEach(c => c.Close());
        _udpClients.Clear();
    }

    public void Close()
    {
        ClearClients();
    }

    public void Send(IPEndPoint destinationEndPoint, byte[] data, int numBytes)
    {
        bool packetSent = false;
        foreach (var udpClient in _udpClients)
        {
            var localAddress = ((IPEndPoint)udpClient.Client.LocalEndPoint!).Address;
            if ((IPAddress.Loopback.Equals(localAddress) && IPAddress.Loopback.Equals(destinationEndPoint.Address)) || (!IPAddress.Loopback.Equals(destinationEndPoint.Address) && !IPAddress.Loopback.Equals(localAddress)))
            {
                try
                {
                    udpClient.Send(data, numBytes, destinationEndPoint);
                    packetSent = true;
                }
                catch (System.Exception ex)
                {
                    Log.Warn($"Error while sending from {localAddress} to {destinationEndPoint.Address}: {ex.Message}");
                }
            }
        }
        // Counts once per call that any client sent, not once per interface.
        if (packetSent)
            _packetsSent++;
    }
}

/*
 * Sends SystemData datagrams to one node and relays that node's data and status from a shared
 * NodeManager. Connect closes any earlier session, opens an IPv4 socket, subscribes to the
 * NodeManager and sends an empty request. Close unsubscribes and drops the socket. IsConnected
 * only reflects whether a socket exists, not whether the node answers.
 */
using System;
using System.Net;
using System.Net.Sockets;

using FENVAVEL.Echo.Compositor.Network;
using FENVAVEL.Echo.DataModels;
using FENVAVEL.Logging;

namespace FENVAVEL.Echo.View
{
    /// <summary>
    /// Client of one node's EchoUdpServer: SystemData goes to the node's control port (an empty
    /// datagram asks for the current SystemData); the node's broadcasts come in through the
    /// NodeManager and are passed on when they are from the connected address.
    /// </summary>
    public class EchoUdpClient : INetworkClient
    {
        private static readonly TraceQueue Log = new TraceQueue(nameof(EchoUdpClient));

        private readonly ushort _serverControlPort;
        private readonly NodeManager _nodeManager;
        /// <summary>
        /// Null whenever the client is not connected; IsConnected and SendSystemData both depend on
        /// that.
        /// </summary>
        private UdpClient? _client;
        private IPEndPoint? _serverEndPoint;

        public event Action<SystemData>? SystemDataReceived;
        public event Action<SystemStatus>? SystemStatusReceived;
        public event Action? ConnectionChanged;

        public EchoUdpClient(ushort serverControlPort, NodeManager nodeManager)
        {
            _serverControlPort = serverControlPort;
            _nodeManager = nodeManager;
        }

        public bool IsConnected => _client != null;

        public void Connect(string serverIpAddress, bool keepAlive)
        {
            // Closing first keeps a reconnect from subscribing the handlers twice.
            Close();
            // IPAddress.Parse throws on malformed text; by that point any previous session is
            // already closed.
            _serverEndPoint = new IPEndPoint(IPAddress.Parse(serverIpAddress), _serverControlPort);
            _client = new UdpClient(AddressFamily.InterNetwork);
            _nodeManager.SystemDataReceived += NodeManager_SystemDataReceived;
            _nodeManager.SystemStatusReceived += NodeManager_SystemStatusReceived;
            ConnectionChanged?.Invoke();
            SendSystemData(Array.Empty<byte>());
        }

        public void Close()
        {
            // The socket is taken into a local and the field is cleared before closing, so
            // ConnectionChanged handlers already see IsConnected as false.
            var client = _client;
            if (client == null)
            {
                return;
            }

            _nodeManager.SystemDataReceived -= NodeManager_SystemDataReceived;
            _nodeManager.SystemStatusReceived -= NodeManager_SystemStatusReceived;
            _client = null;
            client.Close();
            ConnectionChanged?.Invoke();
        }

        public void SendSystemData(byte[] data)
        {
            try
            {
                // Does nothing while not connected; send errors are logged and not rethrown to the
                // caller.
                _client?.Send(data, data.Length, _serverEndPoint);
            }
            catch (Exception ex)
            {
                Log.Warn($"Error sending to {_serverEndPoint}: {ex.Message}");
            }
        }

        private void NodeManager_SystemDataReceived(NodeData nodeData)
        {
            // Broadcasts from other nodes are dropped; the comparison is false while no endpoint
            // is set.
            if (nodeData.IPAddress.Equals(_serverEndPoint?.Address))
            {
                SystemDataReceived?.Invoke(nodeData.SystemData);
            }
        }

        private void NodeManager_SystemStatusReceived(NodeData nodeData)
        {
            if (nodeData.IPAddress.Equals(_serverEndPoint?.Address))
            {
                SystemStatusReceived?.Invoke(nodeData.SystemStatus);
            }
        }
    }
}

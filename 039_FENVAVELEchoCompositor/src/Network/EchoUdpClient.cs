using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

using FENVAVEL.Echo.DataModels;
using FENVAVEL.Echo.Network;

namespace FENVAVEL.Echo.Compositor.Network
{
	/// <summary>
	/// Client of one EchoUdpServer: takes that server's SystemData and SystemStatus from the node
	/// manager's broadcast listeners and sends SystemData to its control port. A server on this
	/// machine (connected through a loopback address) broadcasts from any of its addresses.
	/// </summary>
	public class EchoUdpClient : INetworkClient
	{
		private readonly ushort _serverControlPort;
		private readonly NodeManager _nodeManager;
		private UdpClient _client;
		private IPEndPoint _serverEndPoint;

		public event Action<SystemData>? SystemDataReceived;
		public event Action<SystemStatus>? SystemStatusReceived;
		public event Action? ConnectionChanged;

		public EchoUdpClient(ushort serverControlPort, NodeManager nodeManager)
		{
			_serverControlPort = serverControlPort;
			_nodeManager = nodeManager;
		}

		public bool IsConnected => _client != null;

		/// <summary>
		/// Asks the server for its SystemData at once (an empty datagram) rather than waiting for
		/// its next periodic broadcast.
		/// </summary>
		public void Connect(string serverIpAddress, bool keepAlive)
		{
			Close();

			_serverEndPoint = new IPEndPoint(IPAddress.Parse(serverIpAddress), _serverControlPort);
			_client = new UdpClient(AddressFamily.InterNetwork);
			_nodeManager.SystemDataReceived += NodeManager_SystemDataReceived;
			_nodeManager.SystemStatusReceived += NodeManager_SystemStatusReceived;
			ConnectionChanged?.Invoke();

			SendSystemData(Array.Empty<byte>());
		}

		public void Close()
		{
			if (_client == null)
			{
				return;
			}

			_nodeManager.SystemDataReceived -= NodeManager_SystemDataReceived;
			_nodeManager.SystemStatusReceived -= NodeManager_SystemStatusReceived;
			_client.Close();
			_client = null;
			ConnectionChanged?.Invoke();
		}

		public void SendSystemData(byte[] data)
		{
			_client?.Send(data, data.Length, _serverEndPoint);
		}

		private bool IsFromServer(NodeData nodeData)
		{
			var server = _serverEndPoint?.Address;
			return server != null && (nodeData.IPAddress.Equals(server)
				|| IPAddress.IsLoopback(server) && (IPAddress.IsLoopback(nodeData.IPAddress) || NetworkUtils.GetInterfaceIPAddresses().Contains(nodeData.IPAddress)));
		}

		private void NodeManager_SystemDataReceived(NodeData nodeData)
		{
			if (IsFromServer(nodeData))
			{
				SystemDataReceived?.Invoke(nodeData.SystemData);
			}
		}

		private void NodeManager_SystemStatusReceived(NodeData nodeData)
		{
			if (IsFromServer(nodeData))
			{
				SystemStatusReceived?.Invoke(nodeData.SystemStatus);
			}
		}
	}
}

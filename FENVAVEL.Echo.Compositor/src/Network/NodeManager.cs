/*
 * Two receive loops, one per broadcast port, parse incoming packets and update a node table keyed
 * by NodeId under _lock, while a timer sweeps the table for silent nodes. Events are raised on the
 * receive or timer threads after the lock is released. Close sets _isClosed first so the loops
 * treat the resulting socket errors as the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

using FENVAVEL.Echo.DataModels;
using FENVAVEL.Logging;

namespace FENVAVEL.Echo.Compositor.Network
{
	/// <summary>
	/// Listens to the SystemData and SystemStatus broadcasts of every node (this one included) and
	/// keeps the last of each per node. A status carries no node id, so it is matched to the node
	/// that sends SystemData from the same address. A node not heard from within
	/// NodeDiscoveryTimeoutMs is removed.
	/// </summary>
	public class NodeManager
	{
		private static readonly TraceQueue Log = new TraceQueue(nameof(NodeManager));

		private readonly Dictionary<Guid, NodeData> _nodes = new Dictionary<Guid, NodeData>();
		private readonly object _lock = new object();
		private readonly int _nodeTimeoutMs;
		private readonly UdpClient _systemDataClient;
		private readonly UdpClient _systemStatusClient;
		private readonly Timer _expiryTimer;
		private volatile bool _isClosed;

		public event Action? NodeListChanged;
		public event Action<NodeData>? SystemDataReceived;
		public event Action<NodeData>? SystemStatusReceived;

		public NodeManager(SystemSettings systemSettings)
		{
			_nodeTimeoutMs = systemSettings.NodeDiscoveryTimeoutMs;
			_systemDataClient = Listen(systemSettings.SystemDataBroadcastPort, OnSystemDataReceived);
			_systemStatusClient = Listen(systemSettings.SystemStatusBroadcastPort, OnSystemStatusReceived);
			// The sweep runs every timeout period, so a node is dropped between one and two
			// periods after its last SystemData: with 5000 ms, between 5 and 10 seconds.
			_expiryTimer = new Timer(RemoveExpiredNodes, null, _nodeTimeoutMs, _nodeTimeoutMs);
		}

		public NodeData GetNodeDataById(Guid nodeId)
		{
			lock (_lock)
			{
				// Null for an unknown or already expired node; otherwise the live entry that the
				// receive loops keep updating.
				return _nodes.TryGetValue(nodeId, out var nodeData) ? nodeData : null;
			}
		}

		public void Close()
		{
			_isClosed = true;
			_expiryTimer.Dispose();
			_systemDataClient.Close();
			_systemStatusClient.Close();
		}

		/// <summary>
		/// Several listeners share a port (the server's own and those of clients on the same
		/// machine); each of them gets every broadcast.
		/// </summary>
		private UdpClient Listen(ushort port, Action<byte[], IPEndPoint> handler)
		{
			var client = new UdpClient(AddressFamily.InterNetwork);
			// ReuseAddress must be set before Bind for several sockets to bind the same port.
			client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
			client.Client.Bind(new IPEndPoint(IPAddress.Any, port));

			Task.Run(async () =>
			{
				while (true)
				{
					UdpReceiveResult result;
					try
					{
						result = await client.ReceiveAsync();
					}
					catch (Exception ex)
					{
						if (_isClosed)
						{
							return;
						}
						Log.Warn($"Receive error on port {port}: {ex.Message}");
						// Other receive errors are logged and the loop goes on with the next
						// datagram.
						continue;
					}

					try
					{
						// Handlers run on this loop's task, so a slow handler delays the next
						// datagram on this port; its exceptions are only logged.
						handler(result.Buffer, result.RemoteEndPoint);
					}
					catch (Exception ex)
					{
						Log.Warn(ex, $"Error handling data from {result.RemoteEndPoint}: {ex.Message}");
					}
				}
			});

			return client;
		}

		private void OnSystemDataReceived(byte[] buffer, IPEndPoint sender)
		{
			SystemData systemData;
			try
			{
				systemData = SystemData.Serializer.Parse(buffer);
			}
			catch (Exception ex)
			{
				Log.Warn($"Invalid SystemData from {sender}: {ex.Message}");
				return;
			}

			bool isNew = false;
			NodeData nodeData;
			lock (_lock)
			{
				if (_nodes.TryGetValue(systemData.NodeId, out nodeData))
				{
					nodeData.SystemData = systemData;
					// The address is refreshed so statuses follow a node that changes address.
					nodeData.IPAddress = sender.Address;
					nodeData.LastReceived = Environment.TickCount64;
				}
				else
				{
					nodeData = new NodeData(systemData, sender.Address);
					_nodes[systemData.NodeId] = nodeData;
					isNew = true;
				}
			}

			// Events fire outside the lock, so handlers never run while the table is locked.
			if (isNew)
			{
				Log.Debug($"Found node {systemData.NodeId} [{sender.Address}]");
				NodeListChanged?.Invoke();
			}
			SystemDataReceived?.Invoke(nodeData);
		}

		private void OnSystemStatusReceived(byte[] buffer, IPEndPoint sender)
		{
			NodeData nodeData;
			lock (_lock)
			{
				// Statuses only attach to nodes already known from SystemData; if two nodes share
				// an address, the first one found gets it. A status does not refresh LastReceived.
				nodeData = _nodes.Values.FirstOrDefault(n => n.IPAddress.Equals(sender.Address));
			}

			if (nodeData == null)
			{
				return;
			}

			try
			{
				nodeData.SystemStatus = SystemStatus.Serializer.Parse(buffer);
			}
			catch (Exception ex)
			{
				Log.Warn($"Invalid SystemStatus from {sender}: {ex.Message}");
				return;
			}

			SystemStatusReceived?.Invoke(nodeData);
		}

		private void RemoveExpiredNodes(object state)
		{
			List<Guid> expired;
			lock (_lock)
			{
				var now = Environment.TickCount64;
				// Example: now 12000, last received 6000, timeout 5000; 6000 is more than 5000, so
				// the node expires. Ids are collected first because the dictionary cannot change
				// while it is being enumerated.
				expired = _nodes.Where(n => now - n.Value.LastReceived > _nodeTimeoutMs).Select(n => n.Key).ToList();
				expired.ForEach(id => _nodes.Remove(id));
			}

			if (expired.Count > 0)
			{
				Log.Debug($"Removed node(s) {string.Join(", ", expired)}");
				NodeListChanged?.Invoke();
			}
		}
	}
}

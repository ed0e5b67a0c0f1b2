/*
 * One UdpClient bound to the control port both receives client datagrams and sends the broadcasts.
 * Start creates it and launches a receive loop, and Close clears it so the loop and later sends
 * stop. Counters are updated with Interlocked because receives run on a pool thread while sends
 * come from callers.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

using FENVAVEL.Logging;

namespace FENVAVEL.Echo.Compositor.Network
{
	/// <summary>
	/// Receives SystemData from clients on the control port (an empty datagram asks for the current
	/// SystemData) and broadcasts SystemData and SystemStatus on their ports. With network data
	/// publish enabled the broadcasts go to the network (255.255.255.255), otherwise only to the
	/// clients on this machine (127.255.255.255).
	/// </summary>
	public class EchoUdpServer : INetworkServer
	{
		private static readonly TraceQueue Log = new TraceQueue(nameof(EchoUdpServer));

		private readonly ushort _controlPort;
		private readonly IPEndPoint _systemDataEndPoint;
		private readonly IPEndPoint _systemStatusEndPoint;
		private UdpClient _client;
		/// <summary>
		/// These count only successful sends, and every received datagram, empty ones included.
		/// </summary>
		private long _systemDataTx, _systemDataRx, _systemStatusTx;

		public event EventHandler<NetworkDataEventArgs>? DataReceived;
		public event Action? ConnectionChanged;

		public EchoUdpServer(ushort systemDataBroadcastPort, ushort systemStatusBroadcastPort, ushort controlPort, bool enableNetworkDataPublish)
		{
			// The address is chosen once here; changing the publish setting needs a new server.
			var broadcastAddress = enableNetworkDataPublish ? IPAddress.Broadcast : IPAddress.Parse("127.255.255.255");
			_systemDataEndPoint = new IPEndPoint(broadcastAddress, systemDataBroadcastPort);
			_systemStatusEndPoint = new IPEndPoint(broadcastAddress, systemStatusBroadcastPort);
			_controlPort = controlPort;
		}

		public bool IsConnected => _client != null;

		public long SystemDataTx => Interlocked.Read(ref _systemDataTx);
		public long SystemDataRx => Interlocked.Read(ref _systemDataRx);
		public long SystemStatusTx => Interlocked.Read(ref _systemStatusTx);

		public void Start()
		{
			var client = new UdpClient(new IPEndPoint(IPAddress.Any, _controlPort)) { EnableBroadcast = true };
			_client = client;
			ConnectionChanged?.Invoke();

			Task.Run(async () =>
			{
				// The loop belongs to this client only; once Close or a new Start replaces
				// _client, it ends after the current receive.
				while (_client == client)
				{
					try
					{
						var result = await client.ReceiveAsync();
						Interlocked.Increment(ref _systemDataRx);
						// Raised on the pool thread; every datagram is reported as SystemData, and
						// an empty one arrives as an empty buffer.
						DataReceived?.Invoke(this, new NetworkDataEventArgs(DataType.SystemData, result.Buffer));
					}
					catch (Exception ex)
					{
						// Closing the socket makes the pending receive throw; _client is already
						// null then, so that expected error is not logged.
						if (_client == client)
						{
							Log.Warn(ex, $"Error receiving on control port {_controlPort}: {ex.Message}");
						}
					}
				}
			});
		}

		public void Close()
		{
			var client = _client;
			if (client == null)
			{
				return;
			}

			// Cleared before closing so the receive loop sees the change when its receive fails.
			_client = null;
			client.Close();
			ConnectionChanged?.Invoke();
		}

		public void SendSystemData(byte[] data)
		{
			if (Send(data, _systemDataEndPoint))
			{
				Interlocked.Increment(ref _systemDataTx);
			}
		}

		public void SendSystemStatus(byte[] data)
		{
			if (Send(data, _systemStatusEndPoint))
			{
				Interlocked.Increment(ref _systemStatusTx);
			}
		}

		private bool Send(byte[] data, IPEndPoint endPoint)
		{
			// Read into a local so a concurrent Close cannot null the field between the check and
			// the send.
			var client = _client;
			if (client == null)
			{
				return false;
			}

			try
			{
				client.Send(data, data.Length, endPoint);
				return true;
			}
			catch (Exception ex)
			{
				Log.Warn($"Error sending to {endPoint}: {ex.Message}");
				return false;
			}
		}
	}
}

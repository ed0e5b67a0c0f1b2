using System;

using FENVAVEL.Echo.Network;

namespace FENVAVEL.Echo.Compositor.Network
{
	/// <summary>
	/// The server's connection to the MQTT broker on this device. SystemData and SystemStatus are
	/// published on their status topics; SystemData, EdgeIn and EdgeOut published by clients on the
	/// set topics are passed on as DataReceived, and a message on the SystemData get topic asks for
	/// the current SystemData.
	/// </summary>
	public class EchoMqttServer : EchoMqttConnection, INetworkServer
	{
		public const string BrokerAddress = "127.0.0.1";

		public const string SystemDataStatusTopic = "echo/systemdata/status";
		public const string SystemStatusStatusTopic = "echo/systemstatus/status";
		public const string SystemDataGetTopic = "echo/systemdata/get";
		public const string SystemDataSetTopic = "echo/systemdata/set";
		public const string EdgeInSetTopic = "echo/edgein/set";
		public const string EdgeOutSetTopic = "echo/edgeout/set";

		public event EventHandler<NetworkDataEventArgs>? DataReceived;

		public EchoMqttServer()
		{
			Subscribe(SystemDataGetTopic);
			Subscribe(SystemDataSetTopic);
			Subscribe(EdgeInSetTopic);
			Subscribe(EdgeOutSetTopic);
			MessageReceived += OnMessageReceived;
		}

		/// <summary>
		/// Keeps trying in the background while the broker cannot be reached.
		/// </summary>
		public void Start()
		{
			Connect(BrokerAddress, true);
		}

		public void SendSystemData(byte[] data)
		{
			if (IsConnected)
			{
				Send(SystemDataStatusTopic, data);
			}
		}

		public void SendSystemStatus(byte[] data)
		{
			if (IsConnected)
			{
				Send(SystemStatusStatusTopic, data);
			}
		}

		private void OnMessageReceived(string topic, byte[] message)
		{
			if (topic == SystemDataGetTopic)
			{
				DataReceived?.Invoke(this, new NetworkDataEventArgs(DataType.SystemData, null));
			}
			else if (topic == SystemDataSetTopic)
			{
				DataReceived?.Invoke(this, new NetworkDataEventArgs(DataType.SystemData, message));
			}
			else if (topic == EdgeInSetTopic)
			{
				DataReceived?.Invoke(this, new NetworkDataEventArgs(DataType.EdgeIn, message));
			}
			else if (topic == EdgeOutSetTopic)
			{
				DataReceived?.Invoke(this, new NetworkDataEventArgs(DataType.EdgeOut, message));
			}
		}
	}
}

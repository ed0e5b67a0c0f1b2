using System;

using FENVAVEL.Echo.DataModels;
using FENVAVEL.Echo.Network;

namespace FENVAVEL.Echo.Compositor.Network
{
	/// <summary>
	/// Client of an EchoMqttServer through the broker on the server's device: SystemData and
	/// SystemStatus from the server's status topics, SystemData sent on its set topic.
	/// </summary>
	public class EchoMqttClient : EchoMqttConnection, INetworkClient
	{
		public event Action<SystemData>? SystemDataReceived;
		public event Action<SystemStatus>? SystemStatusReceived;

		public EchoMqttClient()
		{
			Subscribe(EchoMqttServer.SystemDataStatusTopic);
			Subscribe(EchoMqttServer.SystemStatusStatusTopic);
			MessageReceived += OnMessageReceived;
		}

		/// <summary>
		/// Asks the server for its SystemData once connected.
		/// </summary>
		public override void Connect(string brokerAddress)
		{
			base.Connect(brokerAddress);
			Send(EchoMqttServer.SystemDataGetTopic, Array.Empty<byte>());
		}

		public void SendSystemData(byte[] data)
		{
			if (IsConnected)
			{
				Send(EchoMqttServer.SystemDataSetTopic, data);
			}
		}

		private void OnMessageReceived(string topic, byte[] message)
		{
			if (topic == EchoMqttServer.SystemDataStatusTopic)
			{
				SystemDataReceived?.Invoke(SystemData.Serializer.Parse(message));
			}
			else if (topic == EchoMqttServer.SystemStatusStatusTopic)
			{
				SystemStatusReceived?.Invoke(SystemStatus.Serializer.Parse(message));
			}
		}
	}
}

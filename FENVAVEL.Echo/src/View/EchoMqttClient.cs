using System;

using FENVAVEL.Echo.Compositor.Network;
using FENVAVEL.Echo.DataModels;
using FENVAVEL.Echo.Network;

namespace FENVAVEL.Echo.View
{
    /// <summary>
    /// Client of a node's EchoMqttServer through the node's MQTT broker: data and status come from
    /// the status topics, SystemData goes to the set topic, and connecting asks for the current
    /// SystemData.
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

        public override void Connect(string brokerAddress)
        {
            base.Connect(brokerAddress);
            Send(EchoMqttServer.SystemDataGetTopic);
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

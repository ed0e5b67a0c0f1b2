// Stand-in for the M2Mqtt client library (not served): MqttClient with the calls the Echo programs make, handing the MQTT work to MQTTnet.
using System;
using System.Buffers;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using MQTTnet;
using MQTTnet.Protocol;
using uPLibrary.Networking.M2Mqtt.Exceptions;
using uPLibrary.Networking.M2Mqtt.Messages;

namespace uPLibrary.Networking.M2Mqtt
{
    /// <summary>
    /// Calls block until the broker answered, except Publish, which returns the message id at once
    /// and reports the outcome through MqttMsgPublished. Events are raised in order on a thread of
    /// their own, never on the receive loop, so handlers may call back into the client.
    /// </summary>
    public class MqttClient
    {
        public const int MQTT_BROKER_DEFAULT_PORT = 1883;

        private readonly IMqttClient _client = new MqttClientFactory().CreateMqttClient();
        private readonly string _host;
        private readonly int _port;
        private readonly object _eventLock = new object();
        private Task _events = Task.CompletedTask;
        private int _messageId;

        public event EventHandler<MqttMsgPublishEventArgs> MqttMsgPublishReceived;
        public event EventHandler<MqttMsgPublishedEventArgs> MqttMsgPublished;
        public event EventHandler<MqttMsgSubscribedEventArgs> MqttMsgSubscribed;
        public event EventHandler<MqttMsgUnsubscribedEventArgs> MqttMsgUnsubscribed;
        public event EventHandler ConnectionClosed;

        public MqttClient(string brokerHostName) : this(brokerHostName, MQTT_BROKER_DEFAULT_PORT, false, null, null, MqttSslProtocols.None)
        {
        }

        /// <summary>
        /// Here secure, both certificates and sslProtocol are ignored and the connection is plain
        /// TCP, while M2Mqtt opens a TLS connection when secure is true.
        /// </summary>
        public MqttClient(string brokerHostName, int brokerPort, bool secure, X509Certificate caCert, X509Certificate clientCert, MqttSslProtocols sslProtocol)
        {
            _host = brokerHostName;
            _port = brokerPort;
            _client.ApplicationMessageReceivedAsync += e =>
            {
                var message = e.ApplicationMessage;
                Raise(() => MqttMsgPublishReceived?.Invoke(this, new MqttMsgPublishEventArgs(message.Topic, message.Payload.ToArray())));
                return Task.CompletedTask;
            };
            _client.DisconnectedAsync += e =>
            {
                if (e.ClientWasConnected)
                {
                    Raise(() => ConnectionClosed?.Invoke(this, EventArgs.Empty));
                }

                return Task.CompletedTask;
            };
        }

        public bool IsConnected => _client.IsConnected;

        public byte Connect(string clientId)
        {
            return Connect(clientId, null, null, false, MqttMsgBase.QOS_LEVEL_AT_MOST_ONCE, false, null, null, true, 60);
        }

        /// <summary>
        /// Returns the CONNACK code (MqttMsgConnack.CONN_*); a broker that cannot be reached throws.
        /// </summary>
        public byte Connect(string clientId, string username, string password, bool willRetain, byte willQosLevel, bool willFlag, string willTopic, string willMessage, bool cleanSession, ushort keepAlivePeriod)
        {
            var options = new MqttClientOptionsBuilder()
                .WithTcpServer(_host, _port)
                .WithClientId(clientId)
                .WithCleanSession(cleanSession)
                .WithKeepAlivePeriod(TimeSpan.FromSeconds(keepAlivePeriod));
            if (!string.IsNullOrEmpty(username))
            {
                options.WithCredentials(username, password);
            }

            if (willFlag)
            {
                options.WithWillTopic(willTopic).WithWillPayload(willMessage).WithWillQualityOfServiceLevel((MqttQualityOfServiceLevel)willQosLevel).WithWillRetain(willRetain);
            }

            var result = _client.ConnectAsync(options.Build(), CancellationToken.None).GetAwaiter().GetResult();
            switch (result.ResultCode)
            {
                case MqttClientConnectResultCode.Success: return MqttMsgConnack.CONN_ACCEPTED;
                case MqttClientConnectResultCode.UnsupportedProtocolVersion: return MqttMsgConnack.CONN_REFUSED_PROT_VERS;
                case MqttClientConnectResultCode.ClientIdentifierNotValid: return MqttMsgConnack.CONN_REFUSED_IDENT_REJECTED;
                case MqttClientConnectResultCode.BadUserNameOrPassword: return MqttMsgConnack.CONN_REFUSED_USERNAME_PASSWORD;
                case MqttClientConnectResultCode.NotAuthorized: return MqttMsgConnack.CONN_REFUSED_NOT_AUTHORIZED;
                default: return MqttMsgConnack.CONN_REFUSED_SERVER_UNAVAILABLE;
            }
        }

        public void Disconnect()
        {
            _client.DisconnectAsync(new MqttClientDisconnectOptions(), CancellationToken.None).GetAwaiter().GetResult();
        }

        public ushort Subscribe(string[] topics, byte[] qosLevels)
        {
            var options = new MqttClientSubscribeOptionsBuilder();
            for (var i = 0; i < topics.Length; i++)
            {
                options.WithTopicFilter(topics[i], (MqttQualityOfServiceLevel)qosLevels[i]);
            }

            _client.SubscribeAsync(options.Build(), CancellationToken.None).GetAwaiter().GetResult();
            var id = NextMessageId();
            Raise(() => MqttMsgSubscribed?.Invoke(this, new MqttMsgSubscribedEventArgs(id)));
            return id;
        }

        public ushort Unsubscribe(string[] topics)
        {
            var options = new MqttClientUnsubscribeOptionsBuilder();
            foreach (var topic in topics)
            {
                options.WithTopicFilter(topic);
            }

            _client.UnsubscribeAsync(options.Build(), CancellationToken.None).GetAwaiter().GetResult();
            var id = NextMessageId();
            Raise(() => MqttMsgUnsubscribed?.Invoke(this, new MqttMsgUnsubscribedEventArgs(id)));
            return id;
        }

        public ushort Publish(string topic, byte[] message)
        {
            return Publish(topic, message, MqttMsgBase.QOS_LEVEL_AT_MOST_ONCE, false);
        }

        public ushort Publish(string topic, byte[] message, byte qosLevel, bool retain)
        {
            if (topic.IndexOf('#') >= 0 || topic.IndexOf('+') >= 0)
            {
                throw new MqttClientException(MqttClientErrorCode.TopicWildcard);
            }

            var id = NextMessageId();
            var applicationMessage = new MqttApplicationMessageBuilder()
                .WithTopic(topic)
                .WithPayload(message ?? Array.Empty<byte>())
                .WithQualityOfServiceLevel((MqttQualityOfServiceLevel)qosLevel)
                .WithRetainFlag(retain)
                .Build();
            Task<MqttClientPublishResult> publish;
            try
            {
                publish = _client.PublishAsync(applicationMessage, CancellationToken.None);
            }
            catch (Exception e)
            {
                // MQTTnet throws at once when not connected: that outcome is reported by the event too.
                publish = Task.FromException<MqttClientPublishResult>(e);
            }

            publish.ContinueWith(t =>
            {
                var published = t.Status == TaskStatus.RanToCompletion && t.Result.IsSuccess;
                Raise(() => MqttMsgPublished?.Invoke(this, new MqttMsgPublishedEventArgs(id, published)));
            });
            return id;
        }

        /// <summary>
        /// Ids run from 1 to 65535 and wrap, as MQTT packet ids do.
        /// </summary>
        private ushort NextMessageId()
        {
            return (ushort)(Interlocked.Increment(ref _messageId) % ushort.MaxValue + 1);
        }

        private void Raise(Action handler)
        {
            lock (_eventLock)
            {
                _events = _events.ContinueWith(_ => handler(), TaskScheduler.Default);
            }
        }
    }
}

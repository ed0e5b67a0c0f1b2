/*
 * Wraps an M2Mqtt client so callers can subscribe, publish and receive messages. Requested topic
 * subscriptions are remembered with their QoS and replayed on every connect. Incoming publishes
 * are forwarded through MessageReceived, and ConnectionChanged fires when the connected flag
 * flips. Connect(string) closes any previous client and then builds a fresh one, while Close
 * unhooks the handlers, unsubscribes and disconnects. With keepAlive, a failed connect or an
 * unexpected ConnectionClosed schedules AttemptReconnectAsync one second later, and it keeps
 * retrying until a connect succeeds or Close, Dispose or a teardown in progress sets a flag that
 * stops it.
 */
using FENVAVEL.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading.Tasks;
using uPLibrary.Networking.M2Mqtt;
using uPLibrary.Networking.M2Mqtt.Messages;

namespace FENVAVEL.Echo.Network
{
    /// <summary>
    /// Helper class to manage the Mqtt connection and subscriptions
    /// </summary>
    public class EchoMqttConnection : IDisposable
    {
        /// <summary>
        /// Replaced by a new client on each Connect and set to null by Close, so Send needs a prior
        /// successful Connect.
        /// </summary>
        protected MqttClient _client;
        protected string _brokerAddress;
        protected bool _keepAlive;
        protected bool _disposed;
        /// <summary>
        /// True only while Close tears down the client, so a ConnectionClosed raised by that
        /// disconnect runs Close instead of scheduling a reconnect.
        /// </summary>
        protected bool _isDisconnecting;
        private bool _isConnected;
        /// <summary>
        /// Set by Close and cleared by Connect(string); pending reconnect attempts check it and
        /// stop once a close was requested.
        /// </summary>
        private bool _closeRequested;

        public event Action ConnectionChanged;
        public event Action<string, byte[]> MessageReceived;

        public bool IsConnected
        {
            get => _isConnected;
            private set
            {
                // Raising only on a real change means repeated Close calls, or a reconnect landing
                // on the same state, don't fire ConnectionChanged twice.
                if (_isConnected != value)
                {
                    _isConnected = value;
                    ConnectionChanged?.Invoke();
                }
            }
        }

        /// <summary>
        /// Topic to QoS byte, kept across reconnects and replayed whole by Connect(string).
        /// </summary>
        protected Dictionary<string, byte> _subscriptions = new Dictionary<string, byte>();

        public EchoMqttConnection()
        {
        }

        public void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;
            Close();
        }

        public void Subscribe(string topic, QosLevel qosLevel = QosLevel.AtMostOnce)
        {
            // A topic already recorded keeps its first QoS; a second call with another level is
            // ignored, even while connected.
            if (_subscriptions.ContainsKey(topic))
                return;
            _subscriptions[topic] = (byte)qosLevel;
            if (IsConnected)
            {
                // While disconnected the topic is only recorded, and it is subscribed on the next
                // connect.
                _client.Subscribe(new string[] { topic }, new byte[] { (byte)qosLevel });
            }
        }

        static FENVAVEL.Logging.TraceQueue Log = new FENVAVEL.Logging.TraceQueue("EchoMqttConnection");
        
        /// <summary>
        /// Connect to a broker with optional keep alive
        /// </summary>
        /// <param name="brokerAddress"></param>
        /// <param name="keepAlive"></param>
        /// <exception cref="Exception"></exception>
        public void Connect(string brokerAddress, bool keepAlive)
        {
            // Stored before connecting so that the catch below and OnConnectionClosed both see the
            // chosen mode.
            _keepAlive = keepAlive;
            try
            {
                Connect(brokerAddress);
            }
            catch
            {
                // In keep-alive mode the failure is logged and swallowed and retries begin;
                // otherwise the caller gets the exception.
                if (_keepAlive)
                {
                    Log.Debug("Failed to connect to MQTT broker at " + _brokerAddress + ", will continuously attempt to connect.");
                    // Schedule the next attempt after 1 second
                    Task.Delay(1000).ContinueWith(t => { AttemptReconnectAsync(); });
                }
                else
                    throw;
            }
        }

        /// <summary>
        /// Connect to an Mqtt broker
        /// </summary>
        /// <param name="brokerAddress">broker address</param>
        public virtual void Connect(string brokerAddress)
        {
            // Close drops any earlier client and its handlers, and it also sets _closeRequested,
            // which the next line clears so reconnect attempts are allowed again.
            Close();
            _closeRequested = false;
            _brokerAddress = brokerAddress;
            _client = new MqttClient(brokerAddress);            
            // Each connect uses a new random client id.
            _client.Connect("Echo-" + Guid.NewGuid().ToString());

            // register to message received 
            _client.MqttMsgPublishReceived += OnMessageReceived;
            // Handlers are attached only after Connect returns, so a connect that throws leaves no
            // handler on the discarded client.
            _client.ConnectionClosed += OnConnectionClosed;

            if (_subscriptions.Count > 0)
            {
                // Keys and Values of one Dictionary enumerate in matching order, so each topic is
                // paired with its own QoS byte.
                _client.Subscribe(_subscriptions.Keys.ToArray(), _subscriptions.Values.ToArray());
            }

            // Reached only when the connect and the resubscribe both completed without throwing.
            IsConnected = true;
        }

        public void Close()
        {
            // Set even when there is no client, so any pending reconnect attempt stops.
            _closeRequested = true;
            if (_client != null)
            {
                _isDisconnecting = true;
                try
                {
                    _client.MqttMsgPublishReceived -= OnMessageReceived;
                    _client.ConnectionClosed -= OnConnectionClosed;
                    if (_subscriptions.Count > 0)
                    {
                        _client.Unsubscribe(_subscriptions.Keys.ToArray());
                    }
                    if (_client.IsConnected)
                        _client.Disconnect();
                }
                catch
                {
                }
                // Teardown errors are swallowed above, so the reference is always dropped and the
                // next Connect starts without the old client.
                _client = null;
                _isDisconnecting = false;
            }
            IsConnected = false;
        }

        public void Send(string topic, byte[] message = null, bool retain = false)
        {
            // Every publish uses QoS 2 (exactly once).
            _client.Publish(topic, message, MqttMsgBase.QOS_LEVEL_EXACTLY_ONCE, retain);
        }

        private void OnMessageReceived(object sender, MqttMsgPublishEventArgs e)
        {
            MessageReceived?.Invoke(e.Topic, e.Message);
        }

        private void OnConnectionClosed(object sender, EventArgs e)
        {
            Log.Debug("Connection Closed.");
            // An unexpected drop with keep-alive retries after one second; otherwise Close
            // releases the client and clears IsConnected.
            if (!_isDisconnecting && _keepAlive)
            {
                // Schedule the next attempt after 1 second
                Task.Delay(1000).ContinueWith(t => { AttemptReconnectAsync(); });
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Each failure schedules the next attempt one second later, so retries continue until a
        /// connect succeeds or Close has been called.
        /// </summary>
        protected async void AttemptReconnectAsync()
        {
            // Checked on every attempt, so a Close or Dispose between attempts ends the retry
            // chain.
            if (_isDisconnecting || _closeRequested || _disposed) 
                return;
            try
            {
                // Connect(string) calls Close, which sets _closeRequested, but it clears the flag
                // before connecting, so a failed attempt leaves it false and the next retry still
                // runs.
                Connect(_brokerAddress); 
            }
            catch
            {                
                await Task.Delay(1000).ContinueWith(t => { AttemptReconnectAsync(); });
            }
        }
    }
}

// Stand-in for the M2Mqtt client library (not served), netstandard2.0 build: MqttClient speaking MQTT 3.1.1 over TCP itself (MQTTnet 5 does not load on .NET Framework).
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using uPLibrary.Networking.M2Mqtt.Exceptions;
using uPLibrary.Networking.M2Mqtt.Messages;

namespace uPLibrary.Networking.M2Mqtt
{
    /// <summary>
    /// Same behaviour as the net10.0 build: Connect, Subscribe and Unsubscribe block until the broker
    /// answered, Publish returns the message id at once and reports through MqttMsgPublished; events are
    /// raised in order on a thread of their own.
    /// </summary>
    public class MqttClient
    {
        public const int MQTT_BROKER_DEFAULT_PORT = 1883;

        private readonly string _host;
        private readonly int _port;
        private readonly object _sendLock = new object();
        private readonly object _eventLock = new object();
        private readonly ConcurrentDictionary<ushort, TaskCompletionSource<bool>> _pending = new ConcurrentDictionary<ushort, TaskCompletionSource<bool>>();
        private Task _events = Task.CompletedTask;
        private TcpClient _tcp;
        private Stream _stream;
        private Timer _keepAlive;
        private int _messageId;
        private volatile bool _connected;

        public event EventHandler<MqttMsgPublishEventArgs> MqttMsgPublishReceived;
        public event EventHandler<MqttMsgPublishedEventArgs> MqttMsgPublished;
        public event EventHandler<MqttMsgSubscribedEventArgs> MqttMsgSubscribed;
        public event EventHandler<MqttMsgUnsubscribedEventArgs> MqttMsgUnsubscribed;
        public event EventHandler ConnectionClosed;

        public MqttClient(string brokerHostName)
        {
            _host = brokerHostName;
            _port = MQTT_BROKER_DEFAULT_PORT;
        }

        public bool IsConnected => _connected;

        /// <summary>
        /// Returns the CONNACK code (MqttMsgConnack.CONN_*); a broker that cannot be reached throws.
        /// </summary>
        public byte Connect(string clientId, string username, string password, bool willRetain, byte willQosLevel, bool willFlag, string willTopic, string willMessage, bool cleanSession, ushort keepAlivePeriod)
        {
            var body = new MemoryStream();
            WriteString(body, "MQTT");
            body.WriteByte(4);
            var flags = (cleanSession ? 0x02 : 0) | (willFlag ? 0x04 | (willQosLevel << 3) | (willRetain ? 0x20 : 0) : 0)
                        | (username != null ? 0x80 : 0) | (password != null ? 0x40 : 0);
            body.WriteByte((byte)flags);
            body.WriteByte((byte)(keepAlivePeriod >> 8));
            body.WriteByte((byte)keepAlivePeriod);
            WriteString(body, clientId);
            if (willFlag)
            {
                WriteString(body, willTopic);
                WriteString(body, willMessage);
            }

            if (username != null)
                WriteString(body, username);
            if (password != null)
                WriteString(body, password);

            var tcp = new TcpClient();
            // An unreachable broker surfaces here as the socket's own exception, unlike the
            // library, which wraps connection failures in MqttConnectionException.
            tcp.Connect(_host, _port);
            _tcp = tcp;
            _stream = tcp.GetStream();
            Send(0x10, body.ToArray());
            var (type, connack) = ReadPacket(_stream);
            if (type >> 4 != 2)
                throw new IOException("MQTT broker sent no CONNACK");
            if (connack[1] != MqttMsgConnack.CONN_ACCEPTED)
            {
                tcp.Close();
                return connack[1];
            }

            _connected = true;
            new Thread(ReceiveLoop) { IsBackground = true, Name = "MqttClient receive" }.Start(tcp);
            if (keepAlivePeriod > 0)
                _keepAlive = new Timer(_ => { try { Send(0xC0, new byte[0]); } catch (Exception) { } }, null, keepAlivePeriod * 500, keepAlivePeriod * 500);
            return MqttMsgConnack.CONN_ACCEPTED;
        }

        /// <summary>
        /// IsConnected stays true until the broker closes the socket, unlike the library, whose
        /// Disconnect closes the connection itself.
        /// </summary>
        public void Disconnect()
        {
            // The broker closes the connection on DISCONNECT, which ends the receive loop.
            Send(0xE0, new byte[0]);
        }

        public ushort Subscribe(string[] topics, byte[] qosLevels)
        {
            var id = NextMessageId();
            var body = new MemoryStream();
            body.WriteByte((byte)(id >> 8));
            body.WriteByte((byte)id);
            for (var i = 0; i < topics.Length; i++)
            {
                WriteString(body, topics[i]);
                body.WriteByte(qosLevels[i]);
            }

            // The library's Subscribe returns the id at once and raises MqttMsgSubscribed when
            // SUBACK arrives. Here the call blocks until SUBACK, with no timeout, and a lost
            // connection throws IOException from this call.
            Request(0x82, id, body.ToArray());
            Raise(() => MqttMsgSubscribed?.Invoke(this, new MqttMsgSubscribedEventArgs(id)));
            return id;
        }

        public ushort Unsubscribe(string[] topics)
        {
            var id = NextMessageId();
            var body = new MemoryStream();
            body.WriteByte((byte)(id >> 8));
            body.WriteByte((byte)id);
            foreach (var topic in topics)
                WriteString(body, topic);

            // This blocks until UNSUBACK in the same way as Subscribe, whereas the library returns
            // the id at once.
            Request(0xA2, id, body.ToArray());
            Raise(() => MqttMsgUnsubscribed?.Invoke(this, new MqttMsgUnsubscribedEventArgs(id)));
            return id;
        }

        public ushort Publish(string topic, byte[] message, byte qosLevel, bool retain)
        {
            if (topic.IndexOf('#') >= 0 || topic.IndexOf('+') >= 0)
                throw new MqttClientException(MqttClientErrorCode.TopicWildcard);

            var id = NextMessageId();
            var body = new MemoryStream();
            WriteString(body, topic);
            if (qosLevel > 0)
            {
                body.WriteByte((byte)(id >> 8));
                body.WriteByte((byte)id);
            }

            message = message ?? new byte[0];
            body.Write(message, 0, message.Length);
            if (qosLevel == 0)
            {
                Send((byte)(0x30 | (retain ? 1 : 0)), body.ToArray());
                Raise(() => MqttMsgPublished?.Invoke(this, new MqttMsgPublishedEventArgs(id, true)));
            }
            else
            {
                // QoS 1 and 2 both go out as QoS 1: the broker's PUBACK completes them.
                var done = _pending[id] = new TaskCompletionSource<bool>();
                Send((byte)(0x32 | (retain ? 1 : 0)), body.ToArray());
                done.Task.ContinueWith(t => Raise(() => MqttMsgPublished?.Invoke(this, new MqttMsgPublishedEventArgs(id, t.Status == TaskStatus.RanToCompletion))));
            }

            return id;
        }

        private void Request(byte type, ushort id, byte[] body)
        {
            var done = _pending[id] = new TaskCompletionSource<bool>();
            Send(type, body);
            done.Task.GetAwaiter().GetResult();
        }

        private void ReceiveLoop(object tcp)
        {
            try
            {
                while (true)
                {
                    var (type, body) = ReadPacket(((TcpClient)tcp).GetStream());
                    switch (type >> 4)
                    {
                        case 3:
                            var topicLength = (body[0] << 8) | body[1];
                            var topic = Encoding.UTF8.GetString(body, 2, topicLength);
                            var qos = (type >> 1) & 3;
                            var start = 2 + topicLength + (qos > 0 ? 2 : 0);
                            var payload = new byte[body.Length - start];
                            Array.Copy(body, start, payload, 0, payload.Length);
                            if (qos > 0)
                                Send((byte)(qos == 1 ? 0x40 : 0x50), new[] { body[2 + topicLength], body[3 + topicLength] });
                            Raise(() => MqttMsgPublishReceived?.Invoke(this, new MqttMsgPublishEventArgs(topic, payload)));
                            break;
                        case 6:
                            Send(0x70, new[] { body[0], body[1] });
                            break;
                        case 4:
                        case 9:
                        case 11:
                            if (_pending.TryRemove((ushort)((body[0] << 8) | body[1]), out var done))
                                done.TrySetResult(true);
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }

            _connected = false;
            _keepAlive?.Dispose();
            ((TcpClient)tcp).Close();
            foreach (var id in _pending.Keys)
            {
                if (_pending.TryRemove(id, out var done))
                    done.TrySetException(new IOException("MQTT connection closed"));
            }

            Raise(() => ConnectionClosed?.Invoke(this, EventArgs.Empty));
        }

        private void Send(byte type, byte[] body)
        {
            var packet = new MemoryStream();
            packet.WriteByte(type);
            var length = body.Length;
            do
            {
                var digit = length % 128;
                length /= 128;
                packet.WriteByte((byte)(length > 0 ? digit | 0x80 : digit));
            } while (length > 0);

            packet.Write(body, 0, body.Length);
            lock (_sendLock)
            {
                var stream = _stream ?? throw new IOException("MQTT client is not connected");
                stream.Write(packet.GetBuffer(), 0, (int)packet.Length);
            }
        }

        private static (byte type, byte[] body) ReadPacket(Stream stream)
        {
            var type = ReadExactly(stream, 1)[0];
            int length = 0, shift = 0, digit;
            do
            {
                digit = ReadExactly(stream, 1)[0];
                length |= (digit & 0x7F) << shift;
                shift += 7;
            } while ((digit & 0x80) != 0);

            return (type, ReadExactly(stream, length));
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            for (var read = 0; read < count;)
            {
                var n = stream.Read(buffer, read, count - read);
                if (n == 0)
                    throw new EndOfStreamException();
                read += n;
            }

            return buffer;
        }

        private static void WriteString(Stream stream, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
            stream.WriteByte((byte)(bytes.Length >> 8));
            stream.WriteByte((byte)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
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

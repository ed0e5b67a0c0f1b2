/*
 * Bridges an MQTT broker and Rx streams. It subscribes to the config buffer, control mode and
 * per-node status topics, decodes each payload into blocks, strings or node tuples, and pushes
 * them through Subjects. Config and map update messages go the other way and are published to the
 * broker. Connect must run before anything can be published; it attaches handlers, connects with a
 * will on the refresh_rate topic and subscribes. When the connection closes outside disposal, a
 * background loop keeps reconnecting until it succeeds or Dispose cancels it.
 */
using FENVAVEL.Data;
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Echo.Discovery.Protocol;
using FENVAVEL.Echo.Hardware;
using FENVAVEL.Logging;
using System.Buffers.Binary;
using System.Reactive.Subjects;
using System.Text.RegularExpressions;
using uPLibrary.Networking.M2Mqtt;
using uPLibrary.Networking.M2Mqtt.Messages;

namespace FENVAVEL.Echo.LogicalFiddler.Core;

/// <summary>
/// Acts as an observer of outgoing config update messages and as an observable of both config and
/// status blocks decoded from broker traffic.
/// </summary>
public class CommunicationClient : ISubject<MsgHolder<ConfigUpdateMessage>, Block<ConfigType>>, IObservable<Block<StatusType>>, IDisposable
{
    private static readonly TraceQueue Log = new(typeof(CommunicationClient));

    private bool _disposed;
    /// <summary>
    /// True only while Dispose(true) runs, so a close caused by disposal does not start the
    /// reconnect loop.
    /// </summary>
    private bool _disposing;
    private readonly MqttClient _mqtt;
    /// <summary>
    /// A 12-byte buffer that stands in for the config map whenever the received buffer is too
    /// short.
    /// </summary>
    private readonly byte[] _emptyConfigMap;

    /// <summary>
    /// The latest config buffer; it starts on _emptyConfigMap and is refilled in place through
    /// ISetBuffer when a buffer message arrives.
    /// </summary>
    public IPrimitiveAccessor ConfigMap { get; private set; }


    #region public IObservable<T> streams
    private readonly Subject<Block<ConfigType>> _configPacketSubject = new();
    private readonly Subject<Block<StatusType>> _statusPacketSubject = new();
    private readonly Subject<IPrimitiveAccessor> _configBufferSubject = new();
    private readonly Subject<bool> _connStatusSubject = new();
    private readonly Subject<(byte, HardwareModel, ushort)> _nodeSubject = new();
    private readonly Subject<string> _activeControllerSubject = new();
    #endregion


    #region cancellation
    /// <summary>
    /// Dispose cancels this token, which ends any running reconnect loop.
    /// </summary>
    private readonly CancellationTokenSource _cancelRetries = new();
    #endregion

    #region MQTT subscription topics
    /// <summary>
    /// Subscribed at QoS at-least-once on every connect; the '+' wildcard matches one level, which
    /// the status handler parses as the node id.
    /// </summary>
    readonly string[] SubscriptionTopics = [
        "compositor/config/buffer",
        "compositor/config/control_mode",
        "compositor/status/+/buffer"
            ];
    #endregion
    #region MQTT topic refresh rate
    /// <summary>
    /// The last refresh rate that was published successfully; 0 means none, and a reconnect
    /// republishes any nonzero value.
    /// </summary>
    int _refreshRateMs = 0;
    #endregion

    public CommunicationClient(string serverName = ".")
    {
        _emptyConfigMap = new byte[12];
        ConfigMap = new MemoryBuffer(_emptyConfigMap);
        ConfigMap c = new ConfigMap(0, ConfigMap);
        try
        {
            // If the client cannot be created, the error is logged and rethrown, so construction
            // fails.
            _mqtt = new MqttClient(serverName);
        }
        catch (Exception ex)
        {
            Log.Fatal(ex, $"Failed to create MqttClient(\"{serverName}\")");
            throw;
        }
    }

    /// <summary>
    /// Returns without action when no client exists; otherwise it detaches all five handlers.
    /// </summary>
    private void DisconnectClientCallbacks()
    {
        // MQTT Client callback handler methods.
        if (_mqtt == null)
            return;
        _mqtt.ConnectionClosed -= ConnectionClosed;
        _mqtt.MqttMsgUnsubscribed -= MqttMsgUnsubscribed;
        _mqtt.MqttMsgSubscribed -= MqttMsgSubscribed;
        _mqtt.MqttMsgPublishReceived -= MqttMsgPublishReceived;
        _mqtt.MqttMsgPublished -= MqttMsgPublished;
    }

    /// <summary>
    /// Connect detaches the handlers before calling this, so repeated connects never attach the
    /// same handler twice.
    /// </summary>
    private void ConnectClientCallbacks()
    {
        // MQTT Client callback handler methods.
        _mqtt.MqttMsgPublished += MqttMsgPublished;
        _mqtt.MqttMsgPublishReceived += MqttMsgPublishReceived;
        _mqtt.MqttMsgSubscribed += MqttMsgSubscribed;
        _mqtt.MqttMsgUnsubscribed += MqttMsgUnsubscribed;
        _mqtt.ConnectionClosed += ConnectionClosed;
    }

    private void ConnectionClosed(object? sender, EventArgs e)
    {
        Log.Info("MQTT Connection Closed.");
        _connStatusSubject.OnNext(false);
        if (!_disposing)
        {
            Log.Info("Attempting MQTT reconnect...");
            // The token is captured before the task starts; once Dispose cancels it, the loop ends
            // after its current sleep.
            var ct = _cancelRetries.Token;
            Task.Run(() =>
            {
                // allow for temporary unavailability of server
                bool retry;
                do
                {
                    // Waits 2.5 seconds per attempt, so a broker that is down for 10 seconds costs
                    // about four tries before one succeeds.
                    Thread.Sleep(2500);
                    retry = !ct.IsCancellationRequested
                            && !Connect(true);
                } while (retry);
            }, ct);
        }
    }

    private void MqttMsgUnsubscribed(object? sender, MqttMsgUnsubscribedEventArgs e)
    {
        Log.Info($"LogicalFiddler Unsubscribed for id={e.MessageId}");
    }

    private void MqttMsgSubscribed(object? sender, MqttMsgSubscribedEventArgs e)
    {
        Log.Info($"LogicalFiddler Subscribed for id={e.MessageId}");
    }

    private void MqttMsgPublishReceived(object? sender, MqttMsgPublishEventArgs e)
    {
        switch (e.Topic)
        {
            case "compositor/config/buffer":
                // A payload under 12 bytes is replaced by the empty map; if ConfigMap does not
                // implement ISetBuffer, the map stays unchanged.
                if (e.Message.Length < 12)
                // We need to send a full map.
                    (ConfigMap as ISetBuffer)?.SetBuffer(_emptyConfigMap);
                else
                    (ConfigMap as ISetBuffer)?.SetBuffer(e.Message);

                // Observers of ConfigMapChanges receive the same accessor instance each time, now
                // holding the new bytes.
                _configBufferSubject.OnNext(ConfigMap);
                ConfigMap c = new ConfigMap(ConfigMap);

                foreach (ConfigEntry entry in c.Entries)
                {
                    // Only entries whose type appears in ConfigTypeLookup produce a block.
                    if (ConfigTypeLookup.TryGetValue(entry.Type, out IReadOnlyDictionary<string, ushort>? props))
                    {
                        Block<ConfigType> block = new() { NodeId = entry.NodeId, Index = entry.Index, Type = entry.Type };
                        // Slice length is the type's words per entry × 2 bytes × entry.Count; 10
                        // words and 2 entries take 40 bytes. Entries with an unknown type or an
                        // out-of-range slice are skipped.
                        if (ConfigMap.TrySlice((int)entry.Offset, ConfigTypeLookup.WordCount(entry.Type) * 2 * entry.Count, out block.Data))
                            _configPacketSubject.OnNext(block);
                    }
                }

                break;

            case "compositor/config/control_mode":
                _activeControllerSubject.OnNext(System.Text.Encoding.UTF8.GetString(e.Message));
                break;

            default:
                Match m;
                // The topic must match the status pattern with a group that parses as a byte node
                // id, and the payload needs at least 4 bytes for its two header words.
                if ((m = MQTT.StatusBufferPattern.Match(e.Topic)).Success
                    && byte.TryParse(m.Groups[1].Value, out byte nodeId)
                    && e.Message != null
                    && e.Message.Length >= 4)
                {
                    MemoryBuffer buffer = new MemoryBuffer(e.Message);
                    // The words at offsets 0 and 2 give the hardware model and vt; together they
                    // form the key into StatusDeclarations.
                    ushort hm = buffer.ReadUInt16(0);
                    ushort vt = buffer.ReadUInt16(2);
                    if (Enum.IsDefined(typeof(HardwareModel), hm))
                    {
                        HardwareModel model = (HardwareModel)hm;
                        ValueTuple<HardwareModel, ushort> key = new(model, vt);
                        // An unknown model and vt pair, or a payload shorter than its declared
                        // size, ends handling with nothing emitted.
                        if (!StatusDeclarations.Sizes.TryGetValue(key, out var size)
                            || e.Message.Length < size)
                        {
                            break;
                        }

                        // The node tuple is emitted before that node's status blocks.
                        _nodeSubject.OnNext((nodeId, model, vt));
                        foreach ((StatusType statusType, byte index, ushort offset) in StatusDeclarations.Blocks[key])
                        {
                            if (StatusTypeLookup.TryGetValue(statusType, out IReadOnlyDictionary<string, ushort>? props))
                            {
                                Block<StatusType> block = new() { NodeId = nodeId, Index = index, Type = statusType };
                                // The slice length is the property count times 4 bytes; a type
                                // with 6 properties at offset 16 covers bytes 16 to 39, and a
                                // slice past the end is skipped.
                                if (buffer.TrySlice(offset, props.Count * sizeof(int), out block.Data))
                                    _statusPacketSubject.OnNext(block);
                            }
                        }
                    }
                }
                break;
        }
    }

    private void MqttMsgPublished(object? sender, MqttMsgPublishedEventArgs e)
    {
    }

    public bool Connect() => Connect(false);

    /// <summary>
    /// Returns false after logging any exception from the connect or subscribe steps, and true once
    /// both succeed.
    /// </summary>
    private bool Connect(bool reconnect)
    {
        DisconnectClientCallbacks();
        try
        {
            ConnectClientCallbacks();

            // A new GUID makes each client id unique. The will publishes four NUL characters,
            // unretained, to refresh_rate if the client drops without a clean disconnect.
            _mqtt.Connect($"LogicalFiddler-{Guid.NewGuid()}",
                          username: null, password: null,
                          willRetain: false,
                          willQosLevel: MqttMsgBase.QOS_LEVEL_AT_LEAST_ONCE,
                          willFlag: true,
                          willTopic: "compositor/config/refresh_rate",
                          willMessage: "\0\0\0\0",
                          cleanSession: true,
                          keepAlivePeriod: 60);

            // Supplies one QoS value per topic, so the two arrays stay the same length.
            ushort id = _mqtt.Subscribe(SubscriptionTopics, [.. SubscriptionTopics.Select(s => uPLibrary.Networking.M2Mqtt.Messages.MqttMsgBase.QOS_LEVEL_AT_LEAST_ONCE)]);

            if (reconnect)
            {
                // Waits 5 seconds, then zeroes the field because the setter only publishes changed
                // values. For example, a stored 500 becomes 0, and setting 500 then differs and is
                // republished.
                Thread.Sleep(5000);
                int rate = _refreshRateMs;
                _refreshRateMs = 0;
                RefreshRateMs = rate;
            }

            _connStatusSubject.OnNext(true);
        }
        catch (Exception ex)
        {
            Log.Fatal(ex, "failed to connect to MQTT broker");
            return false;
        }

        return true;
    }

    public int RefreshRateMs
    {
        get => _refreshRateMs;
        set
        {
            // Accepts only 0 or values of 100 and above; 50 throws.
            if (value < 100 && value != 0)
                throw new ArgumentOutOfRangeException(nameof(value), $"Refresh rate, {value}");
            if (value != _refreshRateMs)
                try
                {
                    byte[] buf = new byte[4];
                    // Encoded as a 4-byte little-endian int and published retained. The field
                    // changes only after a successful publish, so a failure is logged and the old
                    // value is kept.
                    BinaryPrimitives.WriteInt32LittleEndian(buf, value);
                    _mqtt.Publish("compositor/config/refresh_rate", buf, MqttMsgBase.QOS_LEVEL_AT_LEAST_ONCE, true);
                    _refreshRateMs = value;
                }
                catch (Exception ex)
                {
                    CommunicationClient.Log.Error(ex, $"Failed to publish to \"compositor/config/refresh_rate\"");
                }
        }
    }

    public IObservable<bool> ConnectionStatus => _connStatusSubject;
    public IObservable<IPrimitiveAccessor> ConfigMapChanges => _configBufferSubject;
    public IObservable<(byte, HardwareModel, ushort)> NodeChanges => _nodeSubject;

    /// <summary>
    /// Publishes a map update, unretained; a failure is logged, not thrown.
    /// </summary>
    public void Send(MsgHolder<MapUpdateMessage> msg)
    {
        try
        {
            _mqtt.Publish("compositor/config/updateMap", msg.Buffer, MqttMsgBase.QOS_LEVEL_AT_LEAST_ONCE, false);
        }
        catch (Exception ex)
        {
            Log.Error(ex, $"Failed to publish to \"compositor/config/updateMap\"");
        }
    }

    public IObservable<string> ActiveController => _activeControllerSubject;

    /// <summary>
    /// Completion and errors from upstream are ignored; the connection stays open.
    /// </summary>
    public void OnCompleted()
    {
    }

    public void OnError(Exception error)
    {
    }

    /// <summary>
    /// Each config update is published, unretained, to the update topic; a failure is logged.
    /// </summary>
    public void OnNext(MsgHolder<ConfigUpdateMessage> value)
    {
        try
        {
            _mqtt.Publish("compositor/config/updateMsg", value.Buffer, MqttMsgBase.QOS_LEVEL_AT_LEAST_ONCE, false);
        }
        catch (Exception ex)
        {
            Log.Error(ex, $"Failed to publish to \"compositor/config/updateMsg\"");
        }
    }

    /// <summary>
    /// The two Subscribe overloads are chosen by the observer's element type, config or status
    /// blocks.
    /// </summary>
    public IDisposable Subscribe(IObserver<Block<ConfigType>> observer)
        => _configPacketSubject.Subscribe(observer);

    public IDisposable Subscribe(IObserver<Block<StatusType>> observer)
        => _statusPacketSubject.Subscribe(observer);

    protected virtual void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            // Set before disconnecting, so ConnectionClosed sees it and skips reconnecting.
            _disposing = disposing;
            if (disposing)
            {
                _cancelRetries.Cancel();
                _cancelRetries.Dispose();
                _statusPacketSubject.OnCompleted();
                _configBufferSubject.OnCompleted();
                _configPacketSubject.OnCompleted();
                _nodeSubject.OnCompleted();
                if (_mqtt?.IsConnected ?? false)
                {
                    try
                    {
                        // An empty retained payload clears the retained refresh rate on the
                        // broker.
                        _mqtt.Publish("compositor/config/refresh_rate", [], MqttMsgBase.QOS_LEVEL_AT_MOST_ONCE, true);
                    }
                    catch (Exception ex)
                    {
                        Log.Warn(ex, "failed to publish clear to compositor/config/refresh_rate");
                    }
                    try
                    {
                        _mqtt.Unsubscribe(SubscriptionTopics);
                        _mqtt.Disconnect();
                    }
                    catch (Exception ex)
                    {
                        Log.Warn(ex, "Cleanup of MQTT client caught exception");
                    }
                }
                // Handlers are detached after the disconnect, and connection status is completed
                // last.
                DisconnectClientCallbacks();
                _connStatusSubject.OnCompleted();
            }

            _disposed = true;
            // _disposed makes later calls do nothing.
            _disposing = false;
        }
    }

    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
}

/*
 * Keeps a SystemDataViewModel and a SystemStatusViewModel in step with a remote node through an
 * INetworkClient. That client is an EchoMqttClient when the connection is bidirectional and an
 * EchoUdpClient otherwise. Incoming data replaces the cached SystemData and is copied into the
 * view model with _isUpdating set, so the resulting property changes are not sent back. A local
 * edit raises PropertyChanged, which calls ApplyChanges; that marks a change pending and wakes a
 * background thread, started by the first Connect, which copies the view model into the cache,
 * serializes it and sends it. _lock serializes these copies, batched edits and sends, and while a
 * change is pending incoming data is ignored so an unsent edit is not overwritten.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ConstrainedExecution;
using System.Threading;

using FENVAVEL.Echo.Common;
using FENVAVEL.Echo.Compositor;
using FENVAVEL.Echo.Compositor.Network;
using FENVAVEL.Echo.DataModels;
using FENVAVEL.Echo.Network;
using FENVAVEL.Echo.ViewModels;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using FENVAVEL.Reflection;

using FlatSharp;

using ReactiveUI;

namespace FENVAVEL.Echo.View
{
    public class EchoClient
    {
        #region Private Members

        private static TraceQueue Log;
        private SystemSettings _systemSettings;
        private SystemData? _cachedSystemData;
        private NodeManager _nodeManager;
        private INetworkClient _client;
        /// <summary>
        /// True while incoming data is copied in, while Connect runs and while an ApplyChanges
        /// batch runs; PropertyChanged events raised during these do not start a send.
        /// </summary>
        private bool _isUpdating;
        /// <summary>
        /// Depth of nested ApplyChanges calls that pass a delegate. The lock is re-entrant, so a
        /// delegate may call ApplyChanges again, and only the outermost call wakes the send thread.
        /// Example: the outer call makes it 1 and the inner call 2; the inner call drops it back to
        /// 1 with no wake, and the outer call drops it to 0 and wakes the thread once.
        /// </summary>
        private int _applyChangesCount;
        /// <summary>
        /// Set by each edit and cleared when a send goes out, and on Connect, Close and connection
        /// changes; while it is set, incoming SystemData is dropped.
        /// </summary>
        private bool _isChangePending;
        /// <summary>
        /// Set by the receive handlers only while the client reports a connection; Connect polls
        /// them to end its wait.
        /// </summary>
        private bool _dataReceived, _statusReceived;
        /// <summary>
        /// Makes IsConnected false during Connect, so the send thread sends nothing while the
        /// connection is being switched.
        /// </summary>
        private bool _isConnecting;
        private Guid _nodeId;
        /// <summary>
        /// Ticks of the last accepted update, used by the receive throttles; 0 lets the next update
        /// through at once.
        /// </summary>
        private long _lastDataReceived, _lastStatusReceived;
        /// <summary>
        /// The serializer writes here, and only the written length is copied into the array that is
        /// sent.
        /// </summary>
        private byte[] _serializedDataBuffer = new byte[16384];
        private object _lock = new object();
        /// <summary>
        /// Auto-reset, so each wait consumes one signal; several signals set before the thread
        /// waits give only one wake.
        /// </summary>
        private AutoResetEvent _applyChangesEvent = new AutoResetEvent(false);
        private Thread? _applyChangesThread;

        #endregion

        #region Constructors

        public EchoClient(SystemSettings systemSettings, bool initializeMqttClient)
        {
            // The trace name is the entry assembly name followed by " - EchoClient", or just
            // "EchoClient" when there is no name.
            Log = new TraceQueue($"{Assembly.GetEntryAssembly()?.GetName()?.Name}{(string.IsNullOrEmpty(Assembly.GetEntryAssembly()?.GetName()?.Name) ? string.Empty : " - ")}EchoClient");
            _systemSettings = systemSettings;
            _nodeManager = new NodeManager(systemSettings);

            // With a bidirectional connection, one EchoMqttClient is both MqttClient and the data
            // client. Otherwise data goes over UDP on ServerControlPort, with a separate
            // EchoMqttConnection. Without initializeMqttClient, MqttClient stays null.
            if (initializeMqttClient)
            {
                if (_systemSettings.ClientBidirectionalConnection)
                {
                    var mqttClient = new EchoMqttClient();
                    MqttClient = mqttClient;
                    _client = mqttClient;
                }
                else
                {
                    MqttClient = new EchoMqttConnection();
                    _client = new EchoUdpClient(_systemSettings.ServerControlPort, _nodeManager);
                }
            }
            else
            {
                _client = new EchoUdpClient(_systemSettings.ServerControlPort, _nodeManager);
            }

            // Defaults exist before any connection, so the view models and their change handlers
            // are in place from the start.
            _cachedSystemData = CreateDefaultSystemData();
            SystemData = new SystemDataViewModel(_cachedSystemData);
            SystemStatus = new SystemStatusViewModel(CreateDefaultSystemStatus());
            SubscribeForPropertyChanged(SystemData);
            _client.ConnectionChanged += Client_ConnectionChanged;
        }

        /// <summary>
        /// Walks the object graph recursively and hooks every ReactiveObject it reaches. Nulls and
        /// types that TypeContext marks as system value types end the walk, and collections are
        /// walked item by item. Other objects are hooked, then each property value returned by
        /// GetProperties(true) is visited.
        /// </summary>
        private void SubscribeForPropertyChanged(object instance)
        {
            if (instance == null)
            {
                return;
            }

            var typeContext = TypeContext.GetContext(instance.GetType());

            if (typeContext.IsSystemValueType)
            {
                return;
            }

            if (typeContext.IsEnumerable)
            {
                if (instance is System.Collections.IEnumerable enumerable)
                {
                    foreach (var item in enumerable)
                    {
                        SubscribeForPropertyChanged(item);
                    }
                }
            }
            else
            {
                if (instance is ReactiveObject ro)
                {
                    ro.PropertyChanged += SystemData_PropertyChanged;
                }

                typeContext.GetProperties(true).ForEach(p => SubscribeForPropertyChanged(p.GetValue(instance)));
            }
        }

        private void SystemData_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (TraceQueue.Level >= LogLevel.Trace)
            {
                Log.Trace("SystemData_PropertyChanged");
            }

            // CopyFrom replaces a list whose length changed with new items: hook them too.
            if (sender?.GetType().GetProperty(e.PropertyName!)?.GetValue(sender) is System.Collections.IList list)
            {
                SubscribeForPropertyChanged(list);
            }

            // During an update the change came from incoming data or a running batch, so no send
            // is started for it.
            if (!_isUpdating)
            {
                ApplyChanges();
            }
        }

        /// <summary>
        /// Built from the input and output counts of the configured model.
        /// </summary>
        private SystemData CreateDefaultSystemData()
        {
            return new SystemData(_systemSettings.ModelId.Inputs, _systemSettings.ModelId.Outputs,
                2, 2, Guid.Empty, 0, _systemSettings.MediaFirstOctet, new Version(0, 0, 0), null);
        }

        private SystemStatus CreateDefaultSystemStatus()
        {
            return new SystemStatus(_systemSettings.ModelId.Inputs, _systemSettings.ModelId.Outputs,
                2, 2, Guid.Empty, new Version(0, 0, 0));
        }

        private void Client_ConnectionChanged()
        {
            // An edit not yet sent was made on data the link change replaces (the node's, or the
            // defaults while the link was down), so it is dropped, as Connect and Close drop it.
            _isChangePending = false;
            // Subscribers run before the reset to defaults below, so on disconnect they still see
            // the node's last values.
            ConnectionChanged?.Invoke();

            if (!_client.IsConnected)
            {
                // On disconnect the view models fall back to defaults, so the UI stops showing
                // stale node values; neither the throttles after the node's last update nor an
                // edit that was never sent may drop them.
                _lastDataReceived = _lastStatusReceived = 0;
                OnSystemDataReceived(CreateDefaultSystemData());
                OnSystemStatusReceived(CreateDefaultSystemStatus());
            }
        }
        #endregion

        #region Public Properties

        public EchoMqttConnection MqttClient { get; }
        public SystemDataViewModel SystemData { get; }
        public SystemStatusViewModel SystemStatus { get; }
        public string? IpAddress { get; private set; }
        /// <summary>
        /// False while Connect runs, even if the client is already up; the send thread and
        /// SendSystemData both check it.
        /// </summary>
        public bool IsConnected => !_isConnecting && (_client?.IsConnected ?? false);

        #endregion

        #region Public Methods

        /// <summary>
        /// Always waits for the node's first data or status before returning.
        /// </summary>
        public void Connect(string ipAddress, bool keepAlive = false)
        {
            Connect(ipAddress, keepAlive, true);
        }

        private void Connect(string ipAddress, bool keepAlive, bool waitForData)
        {
            // Set before Close so property changes during the switch do not start a send; a
            // received update can clear it early, because OnSystemDataReceived resets it.
            _isUpdating = true;
            // Close removes the receive handlers first, so adding them below never registers them
            // twice on a repeated Connect.
            Close();
            Log.Debug($"Connecting to Node [{ipAddress}].");
            _isConnecting = true;
            _client.SystemDataReceived += OnSystemDataReceived;
            _client.SystemStatusReceived += OnSystemStatusReceived;
            _client.Connect(ipAddress, keepAlive);

            if (waitForData)
            {
                // Polls every 100 ms until data or status arrives or NodeDiscoveryTimeoutMs runs
                // out: 3000 ms gives up to 30 polls, and a timeout under 100 ms gives none.
                var maxTries = _systemSettings.NodeDiscoveryTimeoutMs / 100;

                while (maxTries-- > 0 && !_dataReceived && !_statusReceived)
                {
                    Thread.Sleep(100);
                }

                // Nothing arrived: without keepAlive the link is closed, and with it the link
                // stays open to wait. IpAddress is stored either way.
                if (!_dataReceived && !_statusReceived && !keepAlive)
                {
                    Close();
                }
            }

            IpAddress = ipAddress;
            _isChangePending = false;
            _isConnecting = false;
            _isUpdating = false;

            if (_client.IsConnected)
            {
                // MQTT connect failures are only logged, and ConnectionChanged is raised here only
                // when the data client is connected.
                if (MqttClient != null && !MqttClient.IsConnected)
                {
                    try
                    {
                        MqttClient.Connect(ipAddress);
                    }
                    catch (Exception ex)
                    {
                        Log.Warn($"Error while connecting MqttClient: {ex.Message}");
                    }
                }

                ConnectionChanged?.Invoke();
            }

            // The first Connect starts the one send thread. It outlives disconnects, so a link that
            // comes up later or again after a drop (keepAlive) still has its edits sent.
            if (_applyChangesThread == null)
            {
                _applyChangesThread = new Thread(ApplyChangesThread) { Name = "ApplyChangesThread", IsBackground = true };
                _applyChangesThread.Start();
            }
        }

        public void AutoConnect(Guid nodeId)
        {
            _nodeId = nodeId;
            CheckAutoConnection();
        }

        private void CheckAutoConnection()
        {
            if (_client.IsConnected)
            {
                return;
            }
        }

        /// <summary>
        /// Clears the flags so the next Connect waits for fresh data and any unsent edit is
        /// dropped.
        /// </summary>
        public void Close()
        {
            _client.SystemDataReceived -= OnSystemDataReceived;
            _client.SystemStatusReceived -= OnSystemStatusReceived;
            _client.Close();
            MqttClient?.Close();
            // Wakes the send thread so it can see the disconnect and send nothing.
            _applyChangesEvent.Set();
            _isChangePending = false;
            _dataReceived = false;
            _statusReceived = false;
        }

        /// <summary>
        /// Without a delegate, the call is ignored during an update, so changes echoed from
        /// incoming data are not sent. With a delegate, it runs under _lock with _isUpdating set,
        /// so its own property changes do not each call ApplyChanges, and the send thread is woken
        /// once at the end.
        /// </summary>
        public void ApplyChanges(Action? changes = null)
        {
            if (_isUpdating && changes == null)
            {
                return;
            }

            lock (_lock)
            {
                _isChangePending = true;
                _isUpdating = true;

                if (changes != null)
                {
                    _applyChangesCount++;
                    changes();
                    _applyChangesCount--;
                }

                if (_applyChangesCount == 0)
                {
                    _applyChangesEvent.Set();
                    _isUpdating = false;
                }
            }
        }

        private void ApplyChangesThread()
        {
            while (true)
            {
                // A wake while not connected is consumed and nothing is sent. The pending flag
                // stays set until a send, Connect, Close or a connection change clears it.
                if (_applyChangesEvent.WaitOne() && IsConnected)
                {
                    // Waiting 16 ms lets edits made right after the wake go out in this same send;
                    // their later signals then find nothing pending.
                    Thread.Sleep(16);

                    if (!_isChangePending)
                    {
                        continue;
                    }

                    lock (_lock)
                    {
                        // Copied under _lock so neither a batch of edits nor an incoming update is
                        // sent half applied.
                        SystemData.CopyTo(_cachedSystemData!);
                        SendSystemData();
                    }
                }
            }
        }

        private void SendSystemData()
        {
            if (!IsConnected)
            {
                return;
            }

            // Callers hold _lock, so the shared buffer and the cache are never used by two sends
            // at once.
            var actualLength = FENVAVEL.Echo.DataModels.SystemData.Serializer.Write(_serializedDataBuffer, _cachedSystemData!);
            var serializedSystemData = new byte[actualLength];
            Buffer.BlockCopy(_serializedDataBuffer, 0, serializedSystemData, 0, actualLength);
            // Cleared before sending, so incoming data is accepted again from here on.
            _isChangePending = false;
            _client.SendSystemData(serializedSystemData);
        }

        /// <summary>
        /// When connected, only the writable part of the given data is merged into the cache and
        /// sent. The full data is then shown through OnSystemDataReceived. Its throttle can skip it
        /// if data was accepted under a second ago, and so can a pending edit when not connected.
        /// </summary>
        public void ApplyConfiguration(SystemData systemData)
        {
            if (IsConnected)
            {
                lock (_lock)
                {
                    _cachedSystemData!.CopyWritableDataFrom(systemData);
                    SendSystemData();
                }
            }

            OnSystemDataReceived(systemData);
        }
        #endregion

        #region Private Methods

        private void OnSystemDataReceived(SystemData systemData)
        {
            // Updates arriving within 1000 ms of the last accepted one are dropped, not queued: if
            // one was accepted at 5000, one at 5600 is dropped and one at 6000 is taken.
            if (_isChangePending || Environment.TickCount64 - _lastDataReceived < 1000)
            {
                return;
            }

            _lastDataReceived = Environment.TickCount64;

            lock (_lock)
            {
                _isUpdating = true;
                _cachedSystemData = systemData;
                SystemData.CopyFrom(_cachedSystemData);
                _isUpdating = false;
                // Default data applied on disconnect leaves this false, so it does not count as
                // data from a node.
                _dataReceived = _client.IsConnected;
            }
        }

        private void OnSystemStatusReceived(SystemStatus systemStatus)
        {
            // The status throttle is the refresh interval in seconds but never under one second:
            // an interval of 5 gives 5000 ms, and 0 gives 1000 ms. Status is not held back by a
            // pending edit and is copied without _lock.
            if (Environment.TickCount64 - _lastStatusReceived < Math.Max(1000, SystemData.StatisticsRefreshIntervalSeconds * 1000))
            {
                return;
            }

            _lastStatusReceived = Environment.TickCount64;
            SystemStatus.CopyFrom(systemStatus);
            _statusReceived = _client.IsConnected;
        }
        #endregion

        #region Events

        /// <summary>
        /// Raised on each client connection change and after a Connect that ends connected.
        /// </summary>
        public event Action ConnectionChanged;
        #endregion
    }
}

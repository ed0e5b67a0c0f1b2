/*
 * Builds and runs the compositor's server side: network servers, the data and status managers, the
 * hardware layer, an optional update server and mDNS advertising. The constructor wires these
 * together in order, because later objects receive the shared server list and earlier objects.
 * Startup and Shutdown then start and close them. On the embedded platform an MQTT server also
 * exists, and incoming topics drive settings reads and writes, service restarts, reboot, and a
 * periodic statistics log. Each settings property change triggers a debounced republish of the
 * settings over MQTT. It also applies log level and trace filter changes right away.
 */
using FENVAVEL.Echo.Common;
using FENVAVEL.Echo.Compositor.Network;
using FENVAVEL.Echo.Compositor.Hardware;
using System;
using System.Threading;
using System.ComponentModel;
using System.Text;
using FENVAVEL.Echo.Network;
using FENVAVEL.Logging;
using FENVAVEL.Network.Mdns;
using FENVAVEL.Serialization;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Dynamic;
using System.IO;

namespace FENVAVEL.Echo.Compositor
{
  /// <summary>
  /// Class SystemManager.
  /// </summary>
  public class SystemManager
  {
    #region Constructors

    /// <summary>
    /// Construction order matters. All network servers must be in _networkServers before the data
    /// and status managers are created, because both receive that list. The HAL is created last
    /// because it takes both managers.
    /// </summary>
    public SystemManager(SystemSettings systemSettings)
    {
      _systemSettings = systemSettings;

      // Create the node manager.
      _nodeManager = new NodeManager(_systemSettings);

      // Called once with the current interfaces before subscribing, so interfaces present at
      // startup are logged. Later changes then only log newly seen addresses.
      NetworkUtils_NetworkInterfacesChanged(NetworkUtils.NetworkInterfaces);
      NetworkUtils.NetworkInterfacesChanged += NetworkUtils_NetworkInterfacesChanged;

      // UDP server always on
      _udpServer = new EchoUdpServer(_systemSettings.SystemDataBroadcastPort, _systemSettings.SystemStatusBroadcastPort, _systemSettings.ServerControlPort, _systemSettings.EnableNetworkDataPublish);
      // The UDP server is always present, while MQTT is added only on the embedded platform.
      // Everywhere else _mqttServer stays null and every MQTT send in this class is skipped.
      _networkServers.Add(_udpServer);

      // MQTT Server on Embedded platform 
      if (Constants.IsEmbeddedPlatform)
      {
        // InitializeMqttServer also stores the server in _mqttServer as a side effect, so the
        // message handler and status publishing can reach it later.
        _networkServers.Add(InitializeMqttServer());
      }

      // Create the system data manager.
      _systemDataManager = new SystemDataManager(_systemSettings, _nodeManager, _networkServers);

      // Create the system status manager.
      _systemStatusManager = new SystemStatusManager(_systemSettings, _networkServers);

      // Only the embedded branch passes the node manager to the HAL and creates the update server.
      // On other platforms _updateQTFServer stays null, and its Start and Close calls are skipped.
      if (Constants.IsEmbeddedPlatform)
      {
        // Create the TPC hal
        _hal = new Hardware.HalTpc(_systemSettings, _systemDataManager, _systemStatusManager, _nodeManager);
        _updateQTFServer = new QFTServer(_systemSettings.NodeId, _systemSettings.QtfServerPort, "/opt/newUpdate");
      }
      else
      {
        _hal = new HalBase(_systemSettings, _systemDataManager, _systemStatusManager);
      }

      // Hook in system setting change event handler
      _systemSettings.PropertyChanged += SystemSettings_PropertyChanged;
    }

    /// <summary>
    /// Initializes the MQTT server.
    /// </summary>
    private EchoMqttServer InitializeMqttServer()
    {
      // Every topic subscribed here must have a matching branch in Mqtt_MessageReceived, or its
      // messages are received and silently ignored.
      _mqttServer = new EchoMqttServer();

      _mqttServer.Subscribe(MqttTopics.SystemSettingsGet, QosLevel.AtMostOnce);
      _mqttServer.Subscribe(MqttTopics.SystemSettingsSet, QosLevel.AtMostOnce);
      _mqttServer.Subscribe(MqttTopics.SaveDefaultConfig, QosLevel.AtMostOnce);
      _mqttServer.Subscribe(MqttTopics.RestartServices, QosLevel.AtMostOnce);
      _mqttServer.Subscribe(MqttTopics.RestartServer, QosLevel.AtMostOnce);
      _mqttServer.Subscribe(MqttTopics.Reboot, QosLevel.AtMostOnce);
      _mqttServer.Subscribe(MqttTopics.ServerStatisticsSettingsGet, QosLevel.AtMostOnce);
      _mqttServer.Subscribe(MqttTopics.ServerStatisticsSettingsSet, QosLevel.AtMostOnce);

      _mqttServer.MessageReceived += Mqtt_MessageReceived;

      return _mqttServer;
    }

    /// <summary>
    /// Only interfaces whose IP address is not in the previous snapshot are logged. For example,
    /// going from an old list with address A to a new list with A and B logs only B. The snapshot
    /// is then replaced wholesale, so removed interfaces drop out without being logged.
    /// </summary>
    private void NetworkUtils_NetworkInterfacesChanged(IEnumerable<InterfaceInfo> interfaces)
    {
      foreach (var i in interfaces.Where(i => !_netetworkInterfaces.Any(j => Equals(j.IPAddress, i.IPAddress))))
      {
        Log.Info($"Found Network Interface {i.Name} {i.MACAddress} [{i.IPAddress}]");
      }

      _netetworkInterfaces = interfaces.ToList();
    }

    /// <summary>
    /// The finalizer reuses Shutdown. Its IsRunning guard turns this into a no-op when Shutdown
    /// already ran or Startup never completed.
    /// </summary>
    ~SystemManager()
    {
      Shutdown();

    } // End of SystemManager

    #endregion Constructors

    #region Fields
    /// <summary>
    /// Communication Servers
    /// </summary>
    private IList<INetworkServer> _networkServers = new List<INetworkServer>();

    /// <summary>
    /// System settings.
    /// </summary>
    private SystemSettings _systemSettings;

    /// <summary>
    /// The node manager, which is responsible for enumerating and removing network nodes.
    /// </summary>
    private NodeManager _nodeManager;

    /// <summary>
    /// The hal manager.
    /// </summary>
    private HalBase _hal;

    /// <summary>
    /// The system data manager, which is responsible for managing  publish / receive of dynamic data
    /// associated with NetworkNodeServices.
    /// </summary>
    private SystemDataManager _systemDataManager;

    /// <summary>
    /// The system status manager, which is responsible for managing publish/receive of dynamic data
    /// associated with NetworkNodeServices.
    /// </summary>
    private SystemStatusManager _systemStatusManager;

    /// <summary>
    /// The network interfaces.
    /// </summary>
    private List<InterfaceInfo> _netetworkInterfaces = new List<InterfaceInfo>();

    private EchoUdpServer _udpServer;

    private EchoMqttServer _mqttServer;

    private QFTServer _updateQTFServer;

    /// <summary>
    /// Recreated on every AdvertiseMdns call; disposed in Shutdown.
    /// </summary>
    private ServiceDiscovery _serviceDiscovery;

    /// <summary>
    /// The statistics timer used to periodically log VI counts
    /// </summary>
    private Timer _statisticsTimer;

    /// <summary>
    /// Interval in seconds for the statistics timer. It is a byte, so 1–255 seconds. A zero in a
    /// set request leaves the current value unchanged.
    /// </summary>
    private byte _statisticsRefreshIntervalSeconds = 10;

    /// <summary>
    /// One-shot debounce timer for settings republishing. It is created lazily on the first
    /// property change.
    /// </summary>
    private System.Timers.Timer _systemSettingTimer;

    /// <summary>
    /// Log
    /// </summary>
    private static TraceQueue Log = new TraceQueue(nameof(SystemManager));

    /// <summary>
    /// True if the compositor is running, else false.
    /// </summary>
    public bool IsRunning { get; private set; }
    #endregion Fields

    #region Methods

    public void Startup()
    {
      // Start the communication server first so mqtt can accept remote commands
      foreach (INetworkServer server in _networkServers)
      {
        server.Start();
      }

      // Start the system data manager.
      _systemDataManager?.Startup();

      // Start the system status manager.
      _systemStatusManager?.Startup();

      // Start the hal.
      _hal?.Startup();

      // Start the qtf server process to receive software update file
      _updateQTFServer?.Start();

      // mDNS failures are caught inside AdvertiseMdns, so they never stop startup.
      AdvertiseMdns();

      // Set only after every start call returns. If a start throws, IsRunning stays false, and
      // Shutdown will later do nothing.
      IsRunning = true;

      // Publish the system settings, which is required for Pro/DE changes to 
      // be saved before restart, since the changes were sent to the HAL via MQTT.
      if (_mqttServer != null)
      {
        try
        {
          // Sends the saved settings file's raw bytes, not a fresh serialization of the in-memory
          // object. Nothing is sent if the file does not exist.
          string filePath = _systemSettings.FilePath;

          if (File.Exists(filePath))
          {
            _mqttServer.Send(MqttTopics.SystemSettingsStatus, File.ReadAllBytes(filePath));
          }
        }
        catch (Exception ex)
        {
          Log.Warn(ex, $"Error while sending MQTT message: {ex.Message}");
        }
      }
    } // End of Start method

    public void Shutdown()
    {
      // Makes repeated Shutdown calls harmless. IsRunning is cleared first, so a second call
      // returns immediately.
      if (!IsRunning)
      {
        return;
      }

      IsRunning = false;

      // Stop the node manager.
      _nodeManager?.Close();

      // Stop the hal.
      _hal?.Close();

      // Stop the system data manager.
      _systemDataManager?.Close();

      // Stop the system status manager.
      _systemStatusManager?.Close();

      // Softwware update process
      _updateQTFServer?.Close();

      //Close mdns connection
      _serviceDiscovery?.Dispose();

      // The statistics timer is nulled after disposal, so a later ServerStatisticsSettingsGet
      // reports it as disabled.
      if (_statisticsTimer != null)
      {
        _statisticsTimer.Dispose();
        _statisticsTimer = null;
      }

      // The servers are closed last, after every component that may send through them.
      foreach (INetworkServer server in _networkServers)
      {
        server?.Close();
      }
    } // End of Stop method

    private void AdvertiseMdns()
    {
      try
      {
        // Any earlier advertiser is disposed first, so repeated calls do not leave two advertisers
        // running.
        _serviceDiscovery?.Dispose();

        _serviceDiscovery = new ServiceDiscovery(
          interfaces =>
          {
            // The filter restricts advertising to interfaces that NetworkUtils accepts as valid
            // communication interfaces.
            return interfaces.Where(i => NetworkUtils.IsValidCommunicationInterface(i));
          }
        );

        // The service instance name is the node ID. Host name, model ID and a three-part build
        // version are published as properties.
        var serviceProfile = new ServiceProfile(_systemSettings.NodeId.ToString(), "echo.fenvavel");
        serviceProfile.AddProperty("host_name", _systemSettings.HostName);
        serviceProfile.AddProperty("model_id", _systemSettings.ModelId.ToString());
        serviceProfile.AddProperty("fw_version", Utils.GetBuildVersion().ToString(3));

        Log.Info($"Advertising mDNS: {serviceProfile.HostName}");
        _serviceDiscovery.Advertise(serviceProfile);
      }
      catch (Exception ex)
      {
        Log.Error(ex, $"Error advertising mDNS: {ex.Message}");
      }
    }

    /// <summary>
    /// Process MQTT messages
    /// </summary>
    /// <param name="topic"></param>
    /// <param name="message"></param>
    private void Mqtt_MessageReceived(string topic, byte[] message)
    {
      try
      {
        // Topics are matched by exact string comparison. Any exception from a branch is logged by
        // the outer catch, and the handler keeps running.
        if (topic == MqttTopics.SystemSettingsGet)
        {
          PublishSystemSettingsStatus();
        }
        else if (topic == MqttTopics.SystemSettingsSet)
        {
          if (message != null && message.Length > 0)
          {
            // The payload is deserialized into the existing settings object, not into a new one,
            // and then saved. Empty payloads are rejected without changing anything.
            XmlSerializer serializer = new XmlSerializer();
            serializer.Deserialize(message, _systemSettings);
            _systemSettings.Save();
          }
          else
          {
            Log.Warn($"Cannot process MQTT Topic {topic}. Message is empty.");
          }
        }
        else if (topic == MqttTopics.SaveDefaultConfig)
        {
          _systemDataManager.SaveDefaultConfig();
        }
        else if (topic == MqttTopics.RestartServices)
        {
          // The restart, server-restart and reboot topics have an effect only on the embedded
          // platform. Elsewhere they are accepted and ignored.
          if (Constants.IsEmbeddedPlatform)
          {
            Log.Info("Restarting services as requested.");
            Utils.Execute("echo-host-init", true);
            Utils.Execute("networkctl", "reload", true);
            Utils.Execute("systemctl", "restart syslogd.service", true);
            Utils.Execute("systemctl", "restart fenvavel-echo-launcher.service", false);
          }
        }
        else if (topic == MqttTopics.RestartServer)
        {
          if (Constants.IsEmbeddedPlatform)
          {
            Log.Info("Restarting Echo Server as requested.");
            Utils.Execute("systemctl", "restart fenvavel-echo-server.service", false);
          }
        }
        else if (topic == MqttTopics.Reboot)
        {
          if (Constants.IsEmbeddedPlatform)
          {
            Log.Info("Rebooting device as requested.");
            Utils.Execute("freboot", false);
          }
        }
        else if (topic == MqttTopics.ServerStatisticsSettingsGet)
        {
          // The reply is two bytes: enabled (1 if the statistics timer exists, else 0) and the
          // interval in seconds.
          byte enabled = (byte)(_statisticsTimer != null ? 1 : 0);
          _mqttServer?.Send(MqttTopics.ServerStatisticsSettingsStatus, new byte[2] { enabled, _statisticsRefreshIntervalSeconds });
        }
        else if (topic == MqttTopics.ServerStatisticsSettingsSet)
        {
          // The payload must be at least two bytes: [enable, intervalSeconds]. Extra bytes are
          // ignored.
          if (message != null && message.Length > 1)
          {
            if (message[1] > 0)
            {
              _statisticsRefreshIntervalSeconds = message[1];
            }

            // Sub-system status logging (Enable/Disable sending of mqtt status events)
            if (message[0] > 0)
            {
              if (_statisticsTimer == null)
              {
                // A new timer fires immediately (due time 0) and then every interval. For example,
                // [1, 5] gives a due time of 0 and a period of 5000 ms.
                _statisticsTimer = new Timer(LogStatistics, null, 0, _statisticsRefreshIntervalSeconds * 1000);
              }
              else
              {
                // If the timer is already running, both the due time and the period are reset to
                // the interval. The next log therefore comes one full interval after this request,
                // not immediately.
                _statisticsTimer.Change(_statisticsRefreshIntervalSeconds * 1000, _statisticsRefreshIntervalSeconds * 1000);
              }

              _mqttServer?.Send(MqttTopics.ServerStatisticsSettingsStatus, new byte[2] { 1, _statisticsRefreshIntervalSeconds });
            }
            else
            {
              // Disabling keeps the stored interval. For example, [0, 0] stops logging and replies
              // [0, 10] if the interval was 10.
              if (_statisticsTimer != null)
              {
                _statisticsTimer.Dispose();
                _statisticsTimer = null;
              }

              _mqttServer?.Send(MqttTopics.ServerStatisticsSettingsStatus, new byte[2] { 0, _statisticsRefreshIntervalSeconds });
            }
          }
          else
          {
            Log.Warn($"Cannot process MQTT Topic {topic}. Invalid argument count.");
          }
        }
      }
      catch (Exception ex)
      {
        Log.Warn(ex, $"{ex.GetType().Name} while processing MQTT Topic {topic}: {ex.Message}");
      }
    }

    private void PublishSystemSettingsStatus()
    {
      // Publishes only while the MQTT server reports a connection. A request made while
      // disconnected sends nothing and is not retried later.
      if (_mqttServer?.IsConnected ?? false)
      {
        try
        {
          // Publish set and status topic
          var serializer = new XmlSerializer();
          // Unlike Startup, which sends the saved file's bytes, this serializes the current
          // in-memory settings.
          _mqttServer.Send(MqttTopics.SystemSettingsStatus, serializer.Serialize(_systemSettings, typeof(ExpandoObject)));
        }
        catch (Exception ex)
        {
          Log.Error(ex, $"PublishSystemSettingsStatus Error: {ex.Message}");
        }
      }
    }

    /// <summary>
    /// Each change restarts the 250 ms one-shot timer. A burst of property changes therefore
    /// publishes once, 250 ms after the last change.
    /// </summary>
    private void SystemSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (_systemSettingTimer == null)
      {
        _systemSettingTimer = new System.Timers.Timer(250) { AutoReset = false };
        _systemSettingTimer.Elapsed += (s, e) => { PublishSystemSettingsStatus(); };
      }
      else if (_systemSettingTimer.Enabled)
      {
        _systemSettingTimer.Stop();
      }

      _systemSettingTimer.Start();

      // The log level and trace filter take effect immediately, separate from the delayed publish.
      if (e.PropertyName == nameof(SystemSettings.LogLevel))
      {
        TraceQueue.Level = _systemSettings.LogLevel;
        Utils.UpdateSyslogSettings(_systemSettings);
      }
      else if (e.PropertyName == nameof(SystemSettings.LogTraceFilter))
      {
        TraceQueue.TraceFilter = _systemSettings.LogTraceFilter;
      }
    }

    /// <summary>
    /// Runs on a thread-pool timer thread and writes the counters to the log. It returns early when
    /// there is no HAL. The UDP counters appear only when a UDP server exists.
    /// </summary>
    private void LogStatistics(object state)
    {
      if (_hal == null)
      {
        return;
      }

      StringBuilder message = new StringBuilder();

      message.AppendLine("Server Statistics:");
      message.AppendLine($"VIs: {_hal.VerticalInterrupts}");
      if (_udpServer != null)
      {
        message.AppendLine($"SystemData Tx: {_udpServer.SystemDataTx}");
        message.AppendLine($"SystemData Rx: {_udpServer.SystemDataRx}");
        message.AppendLine($"SystemStatus Tx: {_udpServer.SystemStatusTx}");
      }
      message.AppendLine($"SystemStatus Rx: {_systemStatusManager.SystemStatusRx}");

      Log.Info(message.ToString());
    }

    #endregion Methods
  } // End of SystemManager class
} // End of namespace

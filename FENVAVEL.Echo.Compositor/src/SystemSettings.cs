/*
 * Exposes typed node settings stored as text values in three sections: general, osd and logging.
 * Each property reads its value from the base store on the first get, falling back to a default,
 * and caches it in a nullable field. Later gets return only that cached value. Each setter except
 * LogInterfaceIGMPGroups writes a changed value back as a string and raises a change notification.
 * SystemDataManager reads MediaFirstOctet and EnableOsd when it builds its initial system data.
 */
using FENVAVEL.Echo.Common;
using FENVAVEL.Serialization;
using System;
using System.ComponentModel;
using System.Dynamic;

namespace FENVAVEL.Echo.Compositor
{
  public class SystemSettings : SystemSettingsBase
  {
    /// <summary>
    /// Holds the store key names. Each one matches a literal key used in a getter and setter below,
    /// so a key must be renamed in both places or the two will address different entries.
    /// </summary>
    public static class EVLEDEXOptions
    {
      public const string MediaFirstOctet = "media_first_octet";
      public const string ServerControlPort = "server_control_port";
      public const string SystemDataBroadcastPort = "systemdata_broadcast_port";
      public const string SystemStatusBroadcastPort = "systemstatus_broadcast_port";
      public const string DataPublishRateMs = "data_publish_rate_ms";
      public const string EnableNetworkDataPublish = "enable_network_data_publish";
      public const string ClientBidirectionalConnection = "client_bidirectional_Connection";
      public const string EnableOsd = "enable_osd";
      public const string OsdDrawFps = "osd_draw_fps";
      public const string OsdScaling = "osd_scaling";
      public const string LogRpuFrequency = "log_rpu_frequency";
      public const string LogVerticalIntervalProcessingTimeMs = "log_verticalinterval_processing_time_ms";
      public const string LogInterfaceIGMPGroups = "log_interface_igmp_groups";
      public const string LogInterfaceIGMPGroupsPeriodMs = "log_interface_igmp_groups_period_ms";
    }

    /// <summary>
    /// Loads settings from a file and passes the base the interface name "1G-AUX".
    /// SystemDataManager matches that same name when it fills interface slot 1.
    /// </summary>
    public SystemSettings(string filePath) : base(filePath, new string[] { "1G-AUX"})
    {
    }

    /// <summary>
    /// Builds settings from a model id, a node id and the 1G-AUX MAC. Nulls go to the three base
    /// arguments before the MAC, and the file path is optional.
    /// </summary>
    public SystemSettings(ModelId modelId, Guid nodeId, string mac_1G_AUX, string filePath = null) : base(modelId, nodeId, null, null, null, mac_1G_AUX, filePath)
    {
    }

    [Category("General")]
    public byte MediaFirstOctet
    {
      get
      {
        // Every property uses this lazy pattern. The store is read once per instance, and later
        // edits to the store are not seen through the getter because the cached field is private.
        if (!_mediaFirstOctet.HasValue)
        {
          _mediaFirstOctet = GetValue<byte>("general", "media_first_octet", 0xE2/*226*/);
        }

        return _mediaFirstOctet.Value;
      }
      set
      {
        // Equals compares the boxed nullable field with the value. If the property was never read,
        // the field is null and the test is always true. For example, setting 226 before any get
        // still writes "226" and raises a notification, even if the store already holds 226.
        if (!Equals(_mediaFirstOctet, value))
        {
          _mediaFirstOctet = value;
          SetValue("general", "media_first_octet", value.ToString());
          OnPropertyChanged(true, null, nameof(MediaFirstOctet));
        }
      }
    }
    /// <summary>
    /// A null value means the setting has not been loaded yet. It is not a valid setting value.
    /// </summary>
    private byte? _mediaFirstOctet = null;

    [Category("General")]
    public UInt16 ServerControlPort
    {
      get
      {
        if (!_serverControlPort.HasValue)
        {
          // The three port defaults are consecutive: 11120 for control, 11121 for system data
          // broadcast and 11122 for system status broadcast.
          _serverControlPort = GetValue<UInt16>("general", "server_control_port", 11120);
        }

        return _serverControlPort.Value;
      }
      set
      {
        if (!Equals(_serverControlPort, value))
        {
          _serverControlPort = value;
          SetValue("general", "server_control_port", value.ToString());
          OnPropertyChanged(true, null, nameof(ServerControlPort));
        }
      }
    }
    private UInt16? _serverControlPort = null;

    [Category("General")]
    public UInt16 SystemDataBroadcastPort
    {
      get
      {
        if (!_systemDataBroadcastPort.HasValue)
        {
          _systemDataBroadcastPort = GetValue<UInt16>("general", "systemdata_broadcast_port", 11121);
        }

        return _systemDataBroadcastPort.Value;
      }
      set
      {
        if (!Equals(_systemDataBroadcastPort, value))
        {
          _systemDataBroadcastPort = value;
          SetValue("general", "systemdata_broadcast_port", value.ToString());
          OnPropertyChanged(true, null, nameof(SystemDataBroadcastPort));
        }
      }
    }
    private UInt16? _systemDataBroadcastPort = null;

    [Category("General")]
    public UInt16 SystemStatusBroadcastPort
    {
      get
      {
        if (!_systemStatusBroadcastPort.HasValue)
        {
          _systemStatusBroadcastPort = GetValue<UInt16>("general", "systemstatus_broadcast_port", 11122);
        }

        return _systemStatusBroadcastPort.Value;
      }
      set
      {
        if (!Equals(_systemStatusBroadcastPort, value))
        {
          _systemStatusBroadcastPort = value;
          SetValue("general", "systemstatus_broadcast_port", value.ToString());
          OnPropertyChanged(true, null, nameof(SystemStatusBroadcastPort));
        }
      }
    }
    private UInt16? _systemStatusBroadcastPort = null;

    [Category("General")]
    public int DataPublishRateMs
    {
      get
      {
        if (!_dataPublishRateMs.HasValue)
        {
          // Defaults to 1000 milliseconds when the store has no value.
          _dataPublishRateMs = GetValue<int>("general", "data_publish_rate_ms", 1000);
        }

        return _dataPublishRateMs.Value;
      }
      set
      {
        if (!Equals(_dataPublishRateMs, value))
        {
          _dataPublishRateMs = value;
          SetValue("general", "data_publish_rate_ms", value.ToString());
          OnPropertyChanged(true, null, nameof(DataPublishRateMs));
        }
      }
    }
    private int? _dataPublishRateMs = null;

    [Category("General")]
    public bool EnableNetworkDataPublish
    {
      get
      {
        if (!_enableNetworkDataPublish.HasValue)
        {
          _enableNetworkDataPublish = GetValue<bool>("general", "enable_network_data_publish", false);
        }

        return _enableNetworkDataPublish.Value;
      }
      set
      {
        if (!Equals(_enableNetworkDataPublish, value))
        {
          _enableNetworkDataPublish = value;
          SetValue("general", "enable_network_data_publish", value.ToString());
          OnPropertyChanged(true, null, nameof(EnableNetworkDataPublish));
        }
      }
    }
    private bool? _enableNetworkDataPublish = null;

    [Category("General")]
    public bool ClientBidirectionalConnection
    {
      get
      {
        if (!_clientBidirectionalConnection.HasValue)
        {
          // The key has a capital C and must match the EVLEDEXOptions constant exactly.
          _clientBidirectionalConnection = GetValue<bool>("general", "client_bidirectional_Connection", false);
        }

        return _clientBidirectionalConnection.Value;
      }
      set
      {
        if (!Equals(_clientBidirectionalConnection, value))
        {
          _clientBidirectionalConnection = value;
          SetValue("general", "client_bidirectional_Connection", value.ToString());
          OnPropertyChanged(true, null, nameof(ClientBidirectionalConnection));
        }
      }
    }
    private bool? _clientBidirectionalConnection = null;

    [Category("OSD")]
    public Channels EnableOsd
    {
      get
      {
        if (!_enableOsd.HasValue)
        {
          // Defaults to all channels. SystemDataManager gives an output OSD opacity 255 when its
          // channel flag is set here and 0 when it is not. Clearing a channel therefore hides that
          // output's OSD at startup.
          _enableOsd = GetValue<Channels>("osd", "enable_osd", Channels.All); //Default all enabled
        }

        return _enableOsd.Value;
      }
      set
      {
        if (!Equals(_enableOsd, value))
        {
          _enableOsd = value;
          // The flags value is stored as the enum's string form. GetValue<Channels> has to parse
          // that form back on the next load.
          SetValue("osd", "enable_osd", value.ToString());
          OnPropertyChanged(true, null, nameof(EnableOsd));
        }
      }
    }
    private Channels? _enableOsd = null;

    [Category("OSD")]
    public Channels OsdDrawFps
    {
      get
      {
        if (!_osdDrawFps.HasValue)
        {
          _osdDrawFps = GetValue<Channels>("osd", "osd_draw_fps", Channels.None);
        }

        return _osdDrawFps.Value;
      }
      set
      {
        if (!Equals(_osdDrawFps, value))
        {
          _osdDrawFps = value;
          SetValue("osd", "osd_draw_fps", value.ToString());
          OnPropertyChanged(true, null, nameof(OsdDrawFps));
        }
      }
    }
    private Channels? _osdDrawFps = null;

    [Category("OSD")]
    public double[] OsdScaling
    {
      get
      {
        if (_osdScaling == null)
        {
          // This property is stored as JSON, not as a plain value. When the key is absent, the
          // default is four scale factors of 1.0.
          _osdScaling = GetSerializedJson<double[]>("osd", "osd_scaling", new double[] { 1.0, 1.0, 1.0, 1.0 });
        }

        return _osdScaling;
      }
      set
      {
        // Arrays compare by reference here. Assigning a new array with the same numbers still
        // writes and notifies, but editing the returned array in place changes neither the store
        // nor any listener.
        if (!Equals(_osdScaling, value))
        {
          _osdScaling = value;
          SetValue("osd", "osd_scaling", JsonSerializer.SerializeObject(value));
          OnPropertyChanged(true, null, nameof(OsdScaling));
        }
      }
    }
    private double[] _osdScaling = null;

    [Category("Logging")]
    public bool LogRpuFrequency
    {
      get
      {
        if (!_logRpuFrequency.HasValue)
        {
          _logRpuFrequency = GetValue<bool>("logging", "log_rpu_frequency", false);
        }

        return _logRpuFrequency.Value;
      }
      set
      {
        if (!Equals(_logRpuFrequency, value))
        {
          _logRpuFrequency = value;
          SetValue("logging", "log_rpu_frequency", value.ToString());
          OnPropertyChanged(true, null, nameof(LogRpuFrequency));
        }
      }
    }
    private bool? _logRpuFrequency = null;

    [Category("Logging")]
    public int LogVerticalIntervalProcessingTimeMs
    {
      get
      {
        if (!_logVerticalIntervalProcessingTimeMs.HasValue)
        {
          // Defaults to 0 when the store has no value.
          _logVerticalIntervalProcessingTimeMs = GetValue<int>("logging", "log_verticalinterval_processing_time_ms", 0);
        }

        return _logVerticalIntervalProcessingTimeMs.Value;
      }
      set
      {
        if (!Equals(_logVerticalIntervalProcessingTimeMs, value))
        {
          _logVerticalIntervalProcessingTimeMs = value;
          SetValue("logging", "log_verticalinterval_processing_time_ms", value.ToString());
          OnPropertyChanged(true, null, nameof(LogVerticalIntervalProcessingTimeMs));
        }
      }
    }
    private Int32? _logVerticalIntervalProcessingTimeMs = null;

    [Category("Logging")]
    public bool LogInterfaceIGMPGroups
    {
      get
      {
        if (!_logInterfaceIGMPGroups.HasValue)
        {
          _logInterfaceIGMPGroups = GetValue<bool>("logging", "log_interface_igmp_groups", false);
        }

        return _logInterfaceIGMPGroups.Value;
      }
      set
      {
        if (!Equals(_logInterfaceIGMPGroups, value))
        {
          // Unlike the other setters, this one makes no SetValue call and passes false to
          // OnPropertyChanged. The new value lives only in this instance, and a new instance reads
          // the stored or default value again.
          _logInterfaceIGMPGroups = value;
          OnPropertyChanged(false, null, nameof(LogInterfaceIGMPGroups));
        }
      }
    }
    private bool? _logInterfaceIGMPGroups = null;

    [Category("Logging")]
    public int LogInterfaceIGMPGroupsPeriodMs
    {
      get
      {
        if (!_logInterfaceIGMPGroupsPeriodMs.HasValue)
        {
          // Defaults to 5000 milliseconds between logs of IGMP groups per interface.
          _logInterfaceIGMPGroupsPeriodMs = GetValue<int>("logging", "log_interface_igmp_groups_period_ms", 5000);
        }

        return _logInterfaceIGMPGroupsPeriodMs.Value;
      }
      set
      {
        if (!Equals(_logInterfaceIGMPGroupsPeriodMs, value))
        {
          _logInterfaceIGMPGroupsPeriodMs = value;
          SetValue("logging", "log_interface_igmp_groups_period_ms", value.ToString());
          OnPropertyChanged(true, null, nameof(LogInterfaceIGMPGroupsPeriodMs));
        }
      }
    }
    private Int32? _logInterfaceIGMPGroupsPeriodMs = null;
  }
}

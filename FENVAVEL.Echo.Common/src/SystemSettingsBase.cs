/*
 * Keeps node settings in one in-memory IniData that every typed property reads and writes through
 * GetValue and SetValue, converting text with invariant-culture converters. Each property setter
 * stores text at once and raises PropertyChanged, and nothing reaches disk until Save or SaveAsync
 * rewrites the whole file. Per-interface addressing lives in InterfaceSettings objects that share
 * the same data under a section named after the interface.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using FENVAVEL.Logging;
using FENVAVEL.Serialization;
using IniParser;
using IniParser.Model;

namespace FENVAVEL.Echo.Common
{
    /// <summary>
    /// Settings kept in an INI file. Values are read from the loaded file on first use and written
    /// back to it by Save; a missing file or key gives the default.
    /// </summary>
    public class SystemSettingsBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Addressing of one network interface, kept in the INI section named after the interface.
        /// </summary>
        public class InterfaceSettings
        {
            /// <summary>
            /// Reads and writes go straight to the owner's INI data, so edits here are saved with
            /// the owner and raise no PropertyChanged.
            /// </summary>
            private readonly SystemSettingsBase _settings;
            private readonly string _section;

            public InterfaceSettings(SystemSettingsBase settings, string name)
            {
                _settings = settings;
                _section = name;
            }

            /// <summary>
            /// Assigning null removes the key, after which the getter returns null again.
            /// </summary>
            public string MacAddress { get => _settings.GetValue<string>(_section, "mac_address", null); set => _settings.SetValue(_section, "mac_address", value); }
            /// <summary>
            /// Stored as bool.ToString(), "True" or "False", which the bool converter reads back; a
            /// missing key means DHCP on.
            /// </summary>
            public bool DHCP { get => _settings.GetValue(_section, "dhcp", true); set => _settings.SetValue(_section, "dhcp", value.ToString()); }
            public IPAddress IPAddress { get => GetAddress("ip_address"); set => SetAddress("ip_address", value); }
            public IPAddress Netmask { get => GetAddress("netmask"); set => SetAddress("netmask", value); }
            public IPAddress Gateway { get => GetAddress("gateway"); set => SetAddress("gateway", value); }
            public IPAddress DNS_1 { get => GetAddress("dns_1"); set => SetAddress("dns_1", value); }
            public IPAddress DNS_2 { get => GetAddress("dns_2"); set => SetAddress("dns_2", value); }

            /// <summary>
            /// A missing key or text that is not an address gives null, not an exception.
            /// </summary>
            private IPAddress GetAddress(string key) => IPAddress.TryParse(_settings.GetValue<string>(_section, key, null), out var address) ? address : null;

            /// <summary>
            /// Null removes the key, so a cleared address reads back as null.
            /// </summary>
            private void SetAddress(string key, IPAddress value) => _settings.SetValue(_section, key, value?.ToString());
        }

        private static readonly TraceQueue Log = new TraceQueue("SystemSettings");

        private readonly IniData _data;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Loads the file when it exists; the interfaces named get their sections.
        /// </summary>
        public SystemSettingsBase(string filePath, string[] interfaces)
        {
            FilePath = filePath;
            // The file is read once here; later changes to it on disk are not seen, and Save
            // overwrites them.
            _data = File.Exists(filePath) ? new FileIniDataParser().ReadFile(filePath) : new IniData();
            foreach (var name in interfaces)
            {
                // A repeated name replaces the earlier entry, leaving one object per section.
                Interfaces[name] = new InterfaceSettings(this, name);
            }
        }

        /// <summary>
        /// New settings for a node. The MAC addresses follow Constants.InterfaceNames; an interface
        /// whose MAC is null is left out.
        /// </summary>
        public SystemSettingsBase(ModelId modelId, Guid nodeId, string mac_100G_1, string mac_100G_2, string mac_1G_CTRL, string mac_1G_AUX, string filePath = null)
        {
            FilePath = filePath;
            _data = new IniData();
            // Stored through the property setters, so both land in the general section; no handler
            // can be attached yet, so the events reach nobody.
            ModelId = modelId;
            NodeId = nodeId;
            // Order must match Constants.InterfaceNames: the i-th name takes the i-th MAC, and
            // more than four names would index past the array and throw.
            var macs = new[] { mac_100G_1, mac_100G_2, mac_1G_CTRL, mac_1G_AUX };
            var i = 0;
            foreach (var name in Constants.InterfaceNames)
            {
                var mac = macs[i++];
                if (mac != null)
                {
                    Interfaces[name] = new InterfaceSettings(this, name) { MacAddress = mac };
                }
            }
        }

        public string FilePath { get; set; }

        public Dictionary<string, InterfaceSettings> Interfaces { get; } = new Dictionary<string, InterfaceSettings>();

        [Category("General")]
        public Guid NodeId { get => GetValue("general", "node_id", Guid.Empty); set => Set("general", "node_id", value, nameof(NodeId)); }

        [Category("General")]
        public ModelId ModelId { get => new ModelId(GetValue<string>("general", "model_id", null)); set => Set("general", "model_id", value, nameof(ModelId)); }

        [Category("General")]
        public ushort ConfigId { get => GetValue<ushort>("general", "config_id", 0); set => Set("general", "config_id", value, nameof(ConfigId)); }

        /// <summary>
        /// The default is computed on each read while the key is missing and is not written to the
        /// file.
        /// </summary>
        [Category("General")]
        public string HostName { get => GetValue("general", "host_name", Dns.GetHostName()); set => Set("general", "host_name", value, nameof(HostName)); }

        [Category("General")]
        public ushort QtfServerPort { get => GetValue<ushort>("general", "qtf_server_port", 11125); set => Set("general", "qtf_server_port", value, nameof(QtfServerPort)); }

        [Category("General")]
        public int NodeDiscoveryTimeoutMs { get => GetValue("general", "node_discovery_timeout_ms", 5000); set => Set("general", "node_discovery_timeout_ms", value, nameof(NodeDiscoveryTimeoutMs)); }

        /// <summary>
        /// Invariant culture on both sides keeps 1.5 written as "1.5" whatever the machine's
        /// locale.
        /// </summary>
        [Category("General")]
        public double DiagScaling { get => GetValue("general", "diag_scaling", 1.0); set => Set("general", "diag_scaling", value, nameof(DiagScaling)); }

        /// <summary>
        /// Enums are written by name, for example "Warning", and parsed back by name.
        /// </summary>
        [Category("Logging")]
        public LogLevel LogLevel { get => GetValue("logging", "log_level", LogLevel.Warning); set => Set("logging", "log_level", value, nameof(LogLevel)); }

        [Category("Logging")]
        public string LogTraceFilter { get => GetValue<string>("logging", "log_trace_filter", null); set => Set("logging", "log_trace_filter", value, nameof(LogTraceFilter)); }

        [Category("Logging")]
        public ushort SyslogPort { get => GetValue<ushort>("logging", "syslog_port", 514); set => Set("logging", "syslog_port", value, nameof(SyslogPort)); }

        [Category("Logging")]
        public bool SyslogForwarding { get => GetValue("logging", "syslog_forwarding", false); set => Set("logging", "syslog_forwarding", value, nameof(SyslogForwarding)); }

        /// <summary>
        /// Setting null removes the key; unparsable text reads as null.
        /// </summary>
        [Category("Logging")]
        public IPAddress SyslogAddress { get => IPAddress.TryParse(GetValue<string>("logging", "syslog_address", null), out var a) ? a : null; set => Set("logging", "syslog_address", value, nameof(SyslogAddress)); }

        [Category("Alerts")]
        public SyslogLevel AlertLogLevel { get => GetValue("alerts", "alert_log_level", SyslogLevel.Warning); set => Set("alerts", "alert_log_level", value, nameof(AlertLogLevel)); }

        [Category("Alerts")]
        public ushort AlertSysLogPort { get => GetValue<ushort>("alerts", "alert_syslog_port", 514); set => Set("alerts", "alert_syslog_port", value, nameof(AlertSysLogPort)); }

        [Category("Alerts")]
        public bool AlertJoinMulticast { get => GetValue("alerts", "alert_join_multicast", false); set => Set("alerts", "alert_join_multicast", value, nameof(AlertJoinMulticast)); }

        [Category("Alerts")]
        public IPAddress AlertMulticastAddress { get => IPAddress.TryParse(GetValue<string>("alerts", "alert_multicast_address", null), out var a) ? a : null; set => Set("alerts", "alert_multicast_address", value, nameof(AlertMulticastAddress)); }

        /// <summary>
        /// Converts the stored text with the type's invariant converter (enums take flag lists such
        /// as "A, B"); a missing key or text that does not convert gives the default.
        /// </summary>
        public T GetValue<T>(string section, string key, T defaultValue)
        {
            // A missing section or key gives null text and so the default, without logging.
            var text = _data[section]?[key];
            if (text == null)
            {
                return defaultValue;
            }

            try
            {
                // For example "5000" converts to 5000, but "70000" for a ushort or "abc" for an
                // int throws, is logged as a warning, and the default is returned.
                return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(text);
            }
            catch (Exception e)
            {
                Log.Warn($"Invalid value '{text}' for [{section}] {key}: {e.Message}");
                return defaultValue;
            }
        }

        /// <summary>
        /// Null removes the key.
        /// </summary>
        public void SetValue(string section, string key, string value)
        {
            // The section is created even when a null value only removes a key, so an empty
            // section can end up in the file.
            if (!_data.Sections.ContainsSection(section))
            {
                _data.Sections.AddSection(section);
            }

            if (value == null)
            {
                _data[section].RemoveKey(key);
            }
            else
            {
                _data[section][key] = value;
            }
        }

        public T GetSerializedJson<T>(string section, string key, T defaultValue)
        {
            var text = _data[section]?[key];
            // Unlike GetValue, a value that fails to deserialize throws to the caller instead of
            // giving the default.
            return text == null ? defaultValue : JsonSerializer.DeserializeObject<T>(text);
        }

        /// <summary>
        /// Writes the settings to FilePath, creating its folder.
        /// </summary>
        public void Save()
        {
            var folder = Path.GetDirectoryName(FilePath);
            // A bare file name has no folder part, so nothing is created and the file is written
            // relative to the current directory.
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }

            // Writes every section and key in the data, including ones no property here knows
            // about.
            new FileIniDataParser().WriteFile(FilePath, _data);
        }

        public Task SaveAsync()
        {
            return Task.Run(() =>
            {
                // The lock on _data makes two SaveAsync calls write one after another rather than
                // at once.
                lock (_data)
                {
                    Save();
                }
            });
        }

        /// <summary>
        /// stored tells whether the new value was written to the INI data (false for values kept in
        /// memory only); sender defaults to this instance.
        /// </summary>
        protected void OnPropertyChanged(bool stored, object sender, string propertyName)
        {
            // Handlers receive this settings object as sender unless another is passed.
            PropertyChanged?.Invoke(sender ?? this, new PropertyChangedEventArgs(propertyName));
        }

        private void Set(string section, string key, object value, string propertyName)
        {
            // Values become invariant text, for example true as "True" and 0.5 as "0.5"; null
            // removes the key, and the event fires even when the value did not change.
            SetValue(section, key, value == null ? null : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
            OnPropertyChanged(true, null, propertyName);
        }
    }
}

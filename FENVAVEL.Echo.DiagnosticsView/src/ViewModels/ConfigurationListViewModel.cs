/*
 * Keeps named snapshots of the client's SystemData as XML files in the configurations directory
 * and exposes their names to the view. The constructor lists only files that load and whose
 * FirmwareVersion equals the running build. Add writes the current SystemData under a name, Update
 * rewrites the selected one, Remove deletes it, and Load applies it to the client. Configurations
 * is replaced with a new list when it changes, so the bound view receives a new instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using FENVAVEL.Echo.Common;
using FENVAVEL.Echo.DataModels;
using FENVAVEL.Echo.ViewModels;
using FENVAVEL.Serialization;
using FENVAVEL.Logging;
using FENVAVEL.Echo.Network;
using ReactiveUI;

namespace FENVAVEL.Echo.DiagnosticsView.ViewModels
{
    internal class ConfigurationListViewModel : ViewModelBase
    {
        private static TraceQueue Log = new TraceQueue("ConfigurationListViewModel");

        // UI bound Properties.
        private List<string> _configurations = new List<string>();
        private string _selectedConfig;

        public List<string> Configurations { get => _configurations; set => this.RaiseAndSetIfChanged(ref _configurations, value); }
        public string SelectedConfig
        {
            get => _selectedConfig;
            set => this.RaiseAndSetIfChanged(ref _selectedConfig, value);
        }

        /// <summary>
        /// ConfigurationListViewModel
        /// </summary>
        public ConfigurationListViewModel()
        {
            var configDir = Constants.EchoConfigurationsDir;
            // Creating the directory lets GetFiles succeed on a first run and gives Add a place to
            // write.
            if (!Directory.Exists(configDir))
            {
                Directory.CreateDirectory(configDir);
            }

            var files = Directory.GetFiles(configDir, "*.xml");
            foreach (var file in files)
            {
                // Each file is fully deserialized here, so unreadable or version-mismatched files
                // are left out of the list; they stay on disk.
                var data = GetSystemData(file);
                if (data != null)
                {
                    _configurations.Add(Path.GetFileNameWithoutExtension(file));
                }
            }

            _configurations.Sort();
        }

        public void Add(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            // A file of the same name is overwritten; the name list changes only for a new name.
            var file = GetConfigurationPath(name + ".xml");
            try
            {
                var data = new SystemData();
                // The live SystemData is copied into a fresh instance, and the copy is what gets
                // serialized.
                Program.EchoClient.SystemData.CopyTo(data);
                XmlSerializer.Serialize(file, data);

                if (!_configurations.Contains(name))
                {
                    _configurations.Add(name);
                    _configurations.Sort();
                    // A new instance is assigned because RaiseAndSetIfChanged raises nothing when
                    // given the list it already holds.
                    Configurations = _configurations.ToList();
                    SelectedConfig = name;
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error adding SystemData configuration {file}: {ex.Message}");
            }
        }

        public void Update()
        {
            // Overwrites the selected configuration with the current state; does nothing when
            // nothing is selected.
            Add(SelectedConfig);
        }

        public void Remove()
        {
            if (string.IsNullOrEmpty(SelectedConfig))
            {
                return;
            }

            var file = GetConfigurationPath(SelectedConfig + ".xml");
            if (File.Exists(file))
            {
                File.Delete(file);
            }

            // The setter also stores the filtered list in _configurations, so later Contains and
            // Add calls see the removal.
            if (_configurations.Contains(SelectedConfig))
            {
                // A new list without it: the list the view holds is not changed under it (the view
                // kept showing the last configuration removed).
                Configurations = _configurations.Where(c => c != SelectedConfig).ToList();
            }
        }

        public void Load()
        {
            if (string.IsNullOrEmpty(SelectedConfig))
            {
                return;
            }

            try
            {
                var data = GetSystemData(GetConfigurationPath(SelectedConfig + ".xml"));
                if (data != null)
                {
                    // Applied only when the file loads and matches the build version; otherwise
                    // GetSystemData has already logged why and nothing changes.
                    Program.EchoClient.ApplyConfiguration(data);
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error applying SystemData configuration {SelectedConfig}: {ex.Message}");
            }
        }

        public void SaveDefault()
        {
            try
            {
                // Sends the topic with a null payload; a failure to send is logged, not thrown.
                Program.EchoClient.MqttClient.Send(MqttTopics.SaveDefaultConfig, null);
            }
            catch (Exception ex)
            {
                Log.Error($"Error sending {MqttTopics.SaveDefaultConfig} message: {ex.Message}");
            }
        }

        private SystemData GetSystemData(string file)
        {
            try
            {
                if (File.Exists(file))
                {
                    var data = XmlSerializer.Deserialize<SystemData>(file);
                    // A version mismatch, a missing file or any exception returns null, with a
                    // warning or error logged.
                    if (Program.BuildVersion.Equals(data.FirmwareVersion))
                    {
                        return data;
                    }

                    Log.Warn($"SystemData configuration {file} version {data.FirmwareVersion} does not match current version.");
                }
                else
                {
                    Log.Warn($"Cannot find SystemData configuration: {file}");
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error loading SystemData configuration {file}: {ex.Message}");
            }

            return null;
        }

        private static string GetConfigurationPath(string configName) => Path.Combine(Constants.EchoConfigurationsDir, configName);
    }
}

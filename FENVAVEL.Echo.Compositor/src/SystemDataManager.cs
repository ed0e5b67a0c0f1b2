using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

using FENVAVEL.Concurrency;
using FENVAVEL.Extensions;

using FlatSharp;

using FENVAVEL.Logging;

using FENVAVEL.Echo.Common;
using FENVAVEL.Echo.DataModels;
using FENVAVEL.Echo.Hardware;
using FENVAVEL.Echo.Network;

using FENVAVEL.Echo.Compositor.Network;

namespace FENVAVEL.Echo.Compositor
{
    public class SystemDataManager
    {
        public enum SystemDataSource
        {
            System = 0,
            Remote = 1,
            Rpu = 2,
        }

        public event Action<SystemData, SystemDataSource>? SystemDataReceived;

        private object _lock = new object();

        private SystemSettings _systemSettings;

        private NodeManager _nodeManager;

        private SystemData _systemData;

        private byte[] _serializedDataBuffer = new byte[16384];

        private readonly AsyncActionQueue _actionQueue = new AsyncActionQueue("SystemDataManager");

        private IEnumerable<INetworkServer> _networkServers;

        private MulticastManager? _multicastManager = new MulticastManager();

        private bool _resetStatistics;

        // Reserve 32 GB address space for remote thumbnails
        private ulong _thumbnailsBaseAddress = 0x800000000;

        private ulong _lastSentSystemDataTimestamp;

        private Stopwatch _timeSinceLastSend = new Stopwatch();
        public ulong Timestamp
        {
            get { return _systemData.Timestamp; }
        }

        public long TimeSinceLastSend
        {
            get { return _timeSinceLastSend.ElapsedMilliseconds; }
        }

        private byte[] _lastSentSystemData = new byte[0];

        public SystemDataManager(SystemSettings systemSettings, NodeManager nodeManager, IEnumerable<INetworkServer> networkServers)
        {
            _networkServers = networkServers;
            _systemSettings = systemSettings;
            _nodeManager = nodeManager;

            _systemData = new SystemData(_systemSettings.ModelId.Inputs, _systemSettings.ModelId.Outputs, 2, 2, 
                _systemSettings.NodeId, _systemSettings.ConfigId, _systemSettings.MediaFirstOctet, Utils.GetBuildVersion(), _systemSettings.HostName);

            SetOSDsOpacity(_systemData);

            _systemData.Timestamp = (ulong)Environment.TickCount64;
        }

        public SystemData GetSystemData()
        {
            lock (_lock)
            {
                return new SystemData(_systemData);
            }
        }

        private void SetOSDsOpacity(SystemData systemData)
        {
            bool inputsOverlayEnabled = true;

            foreach (var output in systemData.EdgeOutputs)
            {
                // An output gets opacity 255 when its channel is in the EnableOsd flags, and 0
                // otherwise. The channel id is turned into a flag bit before the test.
                output.MOsdGraphicsOpacity = inputsOverlayEnabled && _systemSettings.EnableOsd.HasFlag((Channels)(byte)FENVAVEL.Extensions.NumericExtensions.ConvertToFlag(output.ChId)) ? (byte)255 : (byte)0;
            }
        }

        public void Startup()
        {
            _actionQueue.Start();

            _timeSinceLastSend.Start();

            _multicastManager?.Startup();

            // Interfaces are read before the default config and the first send, so the initial
            // snapshot already carries their status. The false argument stops a second queued send
            // here, because the call further down already sends.
            if (Constants.IsEmbeddedPlatform)
            {
                // Start monitoring network interfaces
                UpdateNetworkInterfaces(NetworkUtils.NetworkInterfaces, false);
                NetworkUtils.NetworkInterfacesChanged += NetworkInterfacesChanged;
            }

            _systemData.ThumbnailsBaseAddress = _thumbnailsBaseAddress;
            ApplyDefaultConfig();

            // The first send happens before network handlers are attached. Peers therefore get the
            // startup state before any remote update can be applied.
            ProcessSystemDataChangedTasks();

            foreach (var server in _networkServers)
            {
                // Handlers are attached last. Remote data cannot arrive before the default
                // configuration has been applied.
                server.DataReceived += OnNetworkDataReceived;
            }
        }

        /// <summary>
        /// Handlers are detached before the queue stops, so no new work is queued onto a stopped
        /// queue.
        /// </summary>
        public void Close()
        {
            foreach (var server in _networkServers)
            {
                server.DataReceived -= OnNetworkDataReceived;
            }

            _multicastManager?.Close();
            NetworkUtils.NetworkInterfacesChanged -= NetworkInterfacesChanged;

            _actionQueue.Stop();
        }

        public void SaveDefaultConfig()
        {
            try
            {
                Log.Debug($"Saving Default SystemData configuration.");

                if (!Directory.Exists(Constants.EchoConfigurationsDir))
                {
                    Directory.CreateDirectory(Constants.EchoConfigurationsDir);
                }

                SystemData systemData = GetSystemData();
                FENVAVEL.Serialization.XmlSerializer.Serialize(Constants.DefaultConfigurationPath, systemData, typeof(SystemData));
            }
            catch (Exception ex)
            {
                Log.Warn(ex, $"Error Saving Default SystemData configuration: {ex.Message}");
            }
        }

        public void UpdateSystemData(SystemStatus systemStatus)
        {
            // Only accept a status stamped for the configuration currently held: the same
            // timestamp or the next increment of it. A status built against an older configuration
            // is dropped, so it cannot roll back newer settings.
            if (systemStatus.Timestamp == _systemData.Timestamp || systemStatus.Timestamp.IsIncrementOf(_systemData.Timestamp))
            {
                var systemData = GetSystemData();
                systemData.CopyFrom(systemStatus);

                ApplySystemData(systemData, SystemDataSource.Rpu);
            }
        }

        private void ApplyDefaultConfig()
        {
            try
            {
                string path = Constants.DefaultConfigurationPath;

                if (File.Exists(path))
                {
                    Log.Debug($"Applying Default SystemData configuration from {path}.");

                    var systemData = FENVAVEL.Serialization.XmlSerializer.Deserialize<SystemData>(path);

                    // A saved default is applied only when its firmware version matches exactly. A
                    // file with a mismatched or missing version is deleted instead of being partly
                    // applied.
                    if (_systemData.FirmwareVersion.Equals(systemData?.FirmwareVersion))
                    {
                        lock (_lock)
                        {
                            // Only writable fields come from the file. Identity and status fields
                            // set in the constructor, such as node, counts and firmware version,
                            // are kept.
                            _systemData.CopyWritableDataFrom(systemData);
                            _systemData.Timestamp = (ulong)Environment.TickCount64;
                        }
                    }
                    else
                    {
                        Log.Warn($"Default SystemData version does not match the current version. Default version = {systemData.FirmwareVersion?.ToString()}, current version = {_systemData.FirmwareVersion}. Default configuration will be deleted.");

                        // Delete the file
                        try
                        {
                            File.Delete(path);
                        }
                        catch (Exception ex)
                        {
                            Log.Warn($"Error deleting Default SystemData configuration: {ex.Message}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Warn(ex, $"Error applying Default SystemData configuration: {ex.Message}");
            }
        }

        public void ApplySystemData(byte[] serializedSystemData, SystemDataSource source)
        {
            try
            {
                var systemData = SystemData.Serializer.Parse(serializedSystemData);
                ApplySystemData(systemData, source);
            }
            catch (Exception ex)
            {
                Log.Warn(ex, $"{ex.GetType().Name} while applying SystemData from {source}: {ex.Message}");
            }
        }

        /// <summary>
        /// A complete send of the system data from either local processes (SystemManager and adjacent REST APIs),
        /// a remote sender (such as the Edge control via device discovery / REST APIs, or one of our own GUI control applications),
        /// or the RPU MCU.
        /// 
        /// For remote, we ensure that the firmware version exactly matches before proceeding; otherwise the data is ignored.
        /// </summary>
        public void ApplySystemData(SystemData systemData, SystemDataSource source)
        {
            // Null or invalid data is rejected before any version check or lock, so nothing
            // partial is ever stored.
            if (systemData?.IsValid != true)
            {
                Log.Warn($"Received invalid SystemData from {source}.");
                return;
            }

            // Data from the Rpu source skips the firmware check. Any other source must match the
            // firmware version exactly.
            if (source != SystemDataSource.Rpu)
            {
                // Remote and local system manager will zero out many fields per their perspective. In order to ensure another Echo system manager
                // doesn't overwrite another subsystem's fields, check the FW version remote APIs send OR local process.
                if (!_systemData.FirmwareVersion.Equals(systemData?.FirmwareVersion))
                {
                    Log.Warn($"Received invalid SystemData version from {source}: {systemData?.FirmwareVersion}");
                    return;
                }
            }

            bool systemDataChanged = false;

            lock (_lock)
            {
                // Check if "ResetStatistics" flag is set
                if (systemData.Flags.HasFlag(SystemDataFlags.ResetStatistics))
                {
                    // The flag is taken off the incoming data and kept in a separate field. The
                    // stored configuration therefore never holds it, and the next device write
                    // delivers it exactly once.
                    systemData.Flags &= ~SystemDataFlags.ResetStatistics;
                    _resetStatistics = true;
                }

                // Preserve our Timestamp because we for the master node
                systemData.Timestamp = _systemData.Timestamp;

                // The incoming timestamp was just overwritten with ours, so the comparison covers
                // only content. An identical resend changes nothing, bumps no timestamp and queues
                // no send.
                systemDataChanged = !_systemData.Equals(systemData);

                if (systemDataChanged)
                {
                    // Check if OSD values changed
                    bool osdDimChanged = _systemData.OsdDim != systemData.OsdDim;
                    bool osdOpacityChanged = _systemData.OsdOpacity != systemData.OsdOpacity;

                    // The OSD change flags must be taken before this copy. Afterwards both objects
                    // hold the same values, so the comparison would always report no change.
                    _systemData.CopyFrom(systemData);

                    // Mirroring runs on the live data while still under the lock and before the
                    // new timestamp. The snapshot and the serialized output then already include
                    // the mirrored values.
                    ProcessSystemDataUpdate(_systemData, osdDimChanged, osdOpacityChanged);

                    _systemData.Timestamp = (ulong)Environment.TickCount64;

                    // Take a private snapshot for the queued action. The queued work runs later
                    // and outside the lock, so it must not read the live object, which other
                    // threads may be changing.
                    systemData = new SystemData(_systemData);

                    Log.Trace($"Applied new SystemData from {source}: Timestamp = {_systemData.Timestamp}");
                }
            }

            if (systemDataChanged)
            {
                // The lock is released before queuing. Subscribers and network sends then run on
                // the queue's thread and never block callers or run while holding the lock.
                _actionQueue.Add(() =>
                {
                    ProcessSystemDataActions(systemData, source);

                    // Remain in our async queue context so we don't get behind receiving many changes as it's still
                    // applying the current changes.
                    SendSystemData();
                });
            }
        }

        /// <summary>
        /// When a call to ApplySystemData is made, check if the incoming update needs to be mirrored on any fields.
        /// This method cannot be called from within the method either, or infinite looping will occur. It must
        /// be called from the caller of ApplySystemData.
        /// </summary>
        public void ProcessSystemDataUpdate(SystemData systemData, bool osdDimChanged, bool osdOpacityChanged)
        {
            // Only outputs with partial OSD opacity, strictly between 0 and 255, follow global OSD
            // changes. Fully hidden (0) or fully opaque (255) outputs keep their own settings.
            var osdOutputs = systemData.EdgeOutputs.Where(o => o.MOsdGraphicsOpacity > 0 && o.MOsdGraphicsOpacity < 255);

            foreach (var output in osdOutputs)
            {
                if (osdDimChanged)
                {
                    output.MReceiverOutputOpacity = systemData.OsdDim;
                }

                if (osdOpacityChanged)
                {
                    output.MOsdGraphicsOpacity = systemData.OsdOpacity;
                }
            }
        }

        /// <summary>
        /// Kicks off various tasks when settings change and we need to let other parts of the system know.
        /// Can also be called from a slave node in response to receiving data from the master node, in which case
        /// a send will not automatically be triggered, and it is assumed the master will trigger sending to all
        /// nodes in that current data row.
        /// </summary>
        public void ProcessSystemDataChangedTasks()
        {
            ProcessSystemDataActions(GetSystemData(), SystemDataSource.System);
            SendSystemData();
        }

        private void ProcessSystemDataActions(SystemData systemData, SystemDataSource source)
        {
            _multicastManager?.UpdateSubscriptions(systemData);
            SystemDataReceived?.Invoke(systemData, source);
        }

        /// <summary>
        /// When a thumbnail subscription's source dimensions change, 
        /// we must recreate corresponding FileMemoryMappers.
        /// 
        /// This also indicatees whether we should let anyone else know about the current system data changing, e.g.,
        /// so it can be sent to the RPU MCU.
        /// </summary>
        private bool OnNodeSystemDataReceived(SystemData currentSystemData, SystemData receivedSystemData)
        {
            bool resized = false;

            // Each received input updates every local output that shares its video or audio
            // multicast address. Thumbnail subscriptions are matched on the thumbnail address and
            // change only when the size differs.
            foreach (var edgeIn in receivedSystemData.EdgeInputs)
            {
                // Update our system model with the new dimensions
                foreach (var edgeOut in currentSystemData.EdgeOutputs.Where(o => o.VMulticastIp == edgeIn.VMulticastIp || o.AMulticastIp == edgeIn.AMulticastIp).ToList())
                {
                    // No short-circuit or's used here! We want to call each CopyFrom.
                    resized |= edgeOut.CopyFrom(edgeIn);
                }

                var subscriptions = currentSystemData.ThumbnailSubscriptions.Where(t => t.MulticastIp == edgeIn.TMulticastIp && (t.Width != edgeIn.TWidth || t.Height != edgeIn.THeight)).ToList();
                if (subscriptions.Count > 0)
                {
                    resized = true;

                    // Update our system model with the new dimensions
                    foreach (var subscription in subscriptions)
                    {
                        subscription.Width = edgeIn.TWidth;
                        subscription.Height = edgeIn.THeight;
                    }
                }
            }

            foreach (var edgeOut in receivedSystemData.EdgeOutputs)
            {
                var subscriptions = currentSystemData.ThumbnailSubscriptions.Where(t => t.MulticastIp == edgeOut.TMulticastIp && (t.Width != edgeOut.TWidth || t.Height != edgeOut.THeight)).ToList();

                if (subscriptions.Count > 0)
                {
                    resized = true;

                    // Update our system model with the new dimensions
                    foreach (var subscription in subscriptions)
                    {
                        subscription.Width = edgeOut.TWidth;
                        subscription.Height = edgeOut.THeight;
                    }
                }
            }

            return resized;
        }

        public void SendSystemData()
        {
            try
            {
                byte[] buffer = GetSerializedSystemData();

                foreach (var server in _networkServers)
                {
                    server.SendSystemData(buffer);
                }

                // The send timer restarts only when serializing and sending to every server
                // succeeded. After a failure it keeps counting from the last success.
                _timeSinceLastSend.Restart();
            }
            catch (Exception ex)
            {
                Log.Error(ex, "SendSystemData Error: " + ex.Message);
            }
        }

        public byte[] GetSerializedSystemData()
        {
            lock (_lock)
            {
                // Serialization is cached per timestamp. Every change path sets a new timestamp,
                // so an unchanged timestamp means the cached bytes are still current. An empty
                // cache forces the first write.
                if((_lastSentSystemData.Length > 0) && (_systemData.Timestamp == _lastSentSystemDataTimestamp))
                {
                    return _lastSentSystemData;
                }

                _lastSentSystemDataTimestamp = _systemData.Timestamp;
                // Serialization goes into the fixed 16384-byte scratch buffer. The result must fit
                // in that size.
                int length = SystemData.Serializer.Write(_serializedDataBuffer, _systemData);

                // Each serialization gets a new output array, so callers still sending a previous
                // result keep its contents.
                _lastSentSystemData = new byte[length];

                Buffer.BlockCopy(_serializedDataBuffer, 0, _lastSentSystemData, 0, length);

                return _lastSentSystemData;
            }
        }

        /// <summary>
        /// Writes serialized data for sending to the device's RPU MCU.
        /// </summary>
        public int WriteSerializedSystemDataForRpu(byte[] buffer)
        {
            lock (_lock)
            {
                // A reset request is carried to the device only through this write. The flag is
                // set just for the serialization and then cleared, so it reaches the device once
                // and never appears in network sends.
                if (_resetStatistics)
                {
                    // Set the ResetStatistics flag
                    _systemData.Flags |= SystemDataFlags.ResetStatistics;
                }

                int length = SystemData.Serializer.Write(buffer, _systemData);

                if (_resetStatistics)
                {
                    // Reset statistics processed
                    _resetStatistics = false;

                    // Clear the ResetStatistics flag
                    _systemData.Flags &= ~SystemDataFlags.ResetStatistics;
                }

                return length;
            }
        }

        private void OnNetworkDataReceived(object? sender, NetworkDataEventArgs e)
        {
            // A request-only message carries no data. For system data it is answered with a full
            // send, and other types are ignored.
            if (e.RequestOnly)
            {
                if (e.DataType == DataType.SystemData)
                {
                    SendSystemData();
                }
            }
            else
            {
                if (e.DataType == DataType.SystemData)
                {
                    ApplySystemData(e.Data, SystemDataSource.Remote);
                }
                else if (e.DataType == DataType.EdgeIn)
                {
                    ApplyEdgeInData(e.Data);
                }
                else if (e.DataType == DataType.EdgeOut)
                {
                    ApplyEdgeOutData(e.Data);
                }
            }
        }

        private void ApplyEdgeInData(byte[] data)
        {
            try
            {
                var edgeIn = EdgeIn.Serializer.Parse(data);

                lock (_lock)
                {
                    var oldEdgeIn = _systemData.EdgeInputs.FirstOrDefault(i => i.ChId == edgeIn.ChId);

                    // Updates for unknown channels, or ones equal to what is stored, are ignored.
                    // Only a real change bumps the timestamp and queues tasks.
                    if (oldEdgeIn != null && !oldEdgeIn.Equals(edgeIn))
                    {
                        oldEdgeIn?.CopyFrom(edgeIn);

                        _systemData.Timestamp = (ulong)Environment.TickCount64;

                        // Processing is queued instead of run here, so subscribers and sends do
                        // not run while the lock is held.
                        _actionQueue.Add(() =>
                        {
                            ProcessSystemDataChangedTasks();
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Warn(ex.GetType().Name + " while deserializing EdgeIn data: " + ex.Message);
            }
        }

        private void ApplyEdgeOutData(byte[] data)
        {
            try
            {
                var edgeOut = EdgeOut.Serializer.Parse(data);

                lock (_lock)
                {
                    var oldEdgeOut = _systemData.EdgeOutputs.FirstOrDefault(i => i.ChId == edgeOut.ChId);

                    if (oldEdgeOut != null && !oldEdgeOut.Equals(edgeOut))
                    {
                        oldEdgeOut?.CopyFrom(edgeOut);

                        _systemData.Timestamp = (ulong)Environment.TickCount64;

                        _actionQueue.Add(() =>
                        {
                            ProcessSystemDataChangedTasks();
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Warn(ex.GetType().Name + " while deserializing EdgeOut data: " + ex.Message);
            }
        }

        private void NetworkInterfacesChanged(IEnumerable<InterfaceInfo> interfaces)
        {
            UpdateNetworkInterfaces(interfaces, true);
        }

        private void UpdateNetworkInterfaces(IEnumerable<InterfaceInfo> interfaces, bool processSystemDataChanged)
        {
            lock (_lock)
            {
                // Interfaces are matched by fixed names. 1G-CTRL fills slot 0 and 1G-AUX fills
                // slot 1. A missing one is logged and its slot keeps its old values.
                var ni = interfaces.FirstOrDefault(i => i.Name == "1G-CTRL");
                if (ni != null)
                {
                    UpdateInterface(_systemData.Interfaces1G[0], ni);
                }
                else
                {
                    Log.Warn("Could not find Network Interface 1G-CTRL");
                }

                ni = interfaces.FirstOrDefault(i => i.Name == "1G-AUX");
                if (ni != null)
                {
                    UpdateInterface(_systemData.Interfaces1G[1], ni);
                }
                else
                {
                    Log.Warn("Could not find Network Interface 1G-AUX");
                }

                // Only change notifications bump the timestamp and queue a send. The startup call
                // skips this because the startup sequence sends afterwards.
                if (processSystemDataChanged)
                {
                    _systemData.Timestamp = (ulong)Environment.TickCount64;

                    _actionQueue.Add(() =>
                    {
                        ProcessSystemDataChangedTasks();
                    });
                }
            }
        }

        private void UpdateInterface(Interface ni, InterfaceInfo info)
        {
            ni.Name = new StringFixed16(info.Name);
            ni.IsConnected = info.IsConnected;
            ni.NetSpeed = info.NetSpeed;

            ni.MacAddress = info.MACAddress.ToUInt64();
            ni.IpAddress = info.IPAddress.ToUInt32();
            ni.SubnetMask = info.SubnetMask.ToUInt32();

            ni.GatewayAddress = info.Gateway.ToUInt32();
            ni.DhcpServer = info.DHCPServer.ToUInt32();

            ni.DnsServer = info.DNS_1.ToUInt32();
            ni.Dns2Server = info.DNS_2.ToUInt32();
        }

        private static TraceQueue Log = new TraceQueue("SystemDataManager");
    }
}

/*
 * Sends HID reports from local USB keyboards and mice on one port to either a KVM destination or
 * an OSD destination over UDP. Each report gets a two-byte header of device type and a
 * per-destination sequence number, and goes to every endpoint of the current destination.
 * SetDestination and the node manager's events keep both destinations' node, port and endpoint
 * lists current. The OSD node's OsdIsActive flag selects which destination receives reports.
 * Keyboard reports also drive LED mirroring from the KVM node's status, and a double Scroll Lock
 * tap toggles the OSD by sending changed system data to the OSD node's control port.
 */
using FENVAVEL.Echo.Compositor.Network;
using FENVAVEL.Echo.DataModels;
using FENVAVEL.Echo.Network;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using FlatSharp;
using System.Net;

namespace FENVAVEL.Echo.Compositor.Hid
{
    public class HidSender
    {
        /// <summary>
        /// An 8-byte keyboard report becomes a 10-byte packet.
        /// </summary>
        public const byte HeaderSize = 2; // Packet format is Device Type (byte) + Sequence Number (byte) + HID Data

        /// <summary>
        /// Each destination keeps its own keyboard and mouse counters, which wrap from 255 back to
        /// 0.
        /// </summary>
        private class HidDestination
        {
            public Guid NodeId;
            public ushort Port;
            public byte KeyboardSn;
            public byte MouseSn;
            public List<IPEndPoint> Endpoints = new();
        }

        private SystemSettings _systemSettings;
        private NodeManager _nodeManager;
        private UdpSender _udpSender;
        private List<HidDevice> _hidDevices = new();
        private HidDestination _kvmDestination = new();
        private HidDestination _osdDestination = new();
        /// <summary>
        /// Always refers to either _kvmDestination or _osdDestination, so counters and endpoint
        /// lists updated on those objects are seen through it.
        /// </summary>
        private HidDestination _hidDestination;
        /// <summary>
        /// True when the OSD is on another node, or on a port other than this edge output's own OSD
        /// port.
        /// </summary>
        private bool _isRemoteOsd;
        private bool _isOsdActive;
        private byte _keyboardLeds;

        // For keyboard shortcut to select OSD
        private bool _scrollDown;
        /// <summary>
        /// Environment.TickCount, in milliseconds, of the Scroll Lock press that opens a possible
        /// double tap.
        /// </summary>
        private int _lastScrollDownTime;

        /// <summary>
        /// The 0-based port index
        /// </summary>
        public byte PortIndex { get; private set; }

        public HidSender(byte portIndex, UdpSender udpSender, SystemSettings systemSettings, NodeManager nodeManager)
        {
            PortIndex = portIndex;
            _udpSender = udpSender;
            _systemSettings = systemSettings;
            _nodeManager = nodeManager;
            _hidDestination = _kvmDestination;

            _nodeManager.NodeListChanged += UpdateEndPoints;
            _nodeManager.SystemDataReceived += NodeManager_SystemDataReceived;
            _nodeManager.SystemStatusReceived += NodeManager_SystemStatusReceived;
        }

        public void ClearDevices()
        {
            _hidDevices.Clear();
        }

        /// <summary>
        /// If the HID device's port is NOT -1, then set up the device for I/O.
        /// </summary>
        public void AddDeviceConnectedToThisPort(HidDevice device)
        {
            if (device.UsbPort < 0) return; // Means that this is an emulated device, like a virtual KVM keyboard.

            _hidDevices.Add(device);
            device.DataReceived += HidDevice_DataReceived;
        }

        public void SetDestination(EdgeOut edgeOut)
        {
            _isRemoteOsd = edgeOut.ONodeId != _systemSettings.NodeId || edgeOut.OPort != edgeOut.EOsdPort;

            // Returns early when both node and port pairs are unchanged, which leaves the LEDs,
            // the active destination and the endpoints as they are.
            if (_kvmDestination.NodeId == edgeOut.KNodeId && _kvmDestination.Port == edgeOut.KPort
                && _osdDestination.NodeId == edgeOut.ONodeId && _osdDestination.Port == edgeOut.OPort)
            {
                return; // No change
            }

            // LEDs are cleared before the target changes; NodeManager_SystemStatusReceived sets
            // them again from the new KVM node's status.
            SetKeyboardLeds(0);

            _kvmDestination.NodeId = edgeOut.KNodeId.Value;
            _kvmDestination.Port = edgeOut.KPort;
            _osdDestination.NodeId = edgeOut.ONodeId.Value;
            _osdDestination.Port = edgeOut.OPort;

            // The active flag comes from the OSD node's edge output whose EOsdPort matches; a
            // missing node or output yields false, which selects KVM.
            SetHidDestination(_nodeManager.GetNodeDataById(_osdDestination.NodeId)?.SystemData.EdgeOutputs.FirstOrDefault(o => o.EOsdPort == _osdDestination.Port)?.Flags.HasFlag(EdgeOutFlags.OsdIsActive) == true);
            UpdateEndPoints();
        }

        private void UpdateEndPoints()
        {
            var kvmEndpoints = new List<IPEndPoint>();
            var osdEndpoints = new List<IPEndPoint>();

            // Port 0 leaves the list empty, so HidDevice_DataReceived drops reports for this
            // destination.
            if (_kvmDestination.Port > 0)
            {
                // The own node is reached over loopback; a remote node gets one endpoint per
                // connected 100G interface with a nonzero address, so each report is sent once per
                // link.
                if (_kvmDestination.NodeId == _systemSettings.NodeId)
                {
                    kvmEndpoints.Add(new IPEndPoint(IPAddress.Loopback, _kvmDestination.Port));
                }
                else
                {
                    var nodeData = _nodeManager.GetNodeDataById(_kvmDestination.NodeId);
                    if (nodeData != null)
                    {
                        foreach (var ip in nodeData.SystemData.Interfaces100G)
                        {
                            if (ip.IpAddress > 0 && ip.IsConnected)
                            {
                                kvmEndpoints.Add(new IPEndPoint(ip.IpAddress.ToIPAddress(), _kvmDestination.Port));
                            }
                        }
                    }
                }
            }

            if (_osdDestination.Port > 0)
            {
                if (_osdDestination.NodeId == _systemSettings.NodeId)
                {
                    osdEndpoints.Add(new IPEndPoint(IPAddress.Loopback, _osdDestination.Port));
                }
                else
                {
                    var nodeData = _nodeManager.GetNodeDataById(_osdDestination.NodeId);
                    if (nodeData != null)
                    {
                        foreach (var ip in nodeData.SystemData.Interfaces100G)
                        {
                            if (ip.IpAddress > 0 && ip.IsConnected)
                            {
                                osdEndpoints.Add(new IPEndPoint(ip.IpAddress.ToIPAddress(), _osdDestination.Port));
                            }
                        }
                    }
                }
            }

            // The lists are replaced rather than changed in place, and only when their contents
            // differ, so the debug line appears only on real changes.
            if (!kvmEndpoints.ContentEqual(_kvmDestination.Endpoints))
            {
                Log.Debug($"KVM Input {PortIndex}: Setting KVM HID address to {string.Join(", ", kvmEndpoints)}");
                _kvmDestination.Endpoints = kvmEndpoints;
            }

            if (!osdEndpoints.ContentEqual(_osdDestination.Endpoints))
            {
                Log.Debug($"KVM Input {PortIndex}: Setting OSD HID address to {string.Join(", ", osdEndpoints)}");
                _osdDestination.Endpoints = osdEndpoints;
            }
        }

        private void NodeManager_SystemDataReceived(NodeData nodeData)
        {
            // Either destination node's new data can change its interface addresses or connection
            // states, so both endpoint lists are rebuilt.
            if (nodeData.SystemData.NodeId == _kvmDestination.NodeId || nodeData.SystemData.NodeId == _osdDestination.NodeId)
            {
                UpdateEndPoints();
            }

            if (nodeData.SystemData.NodeId == _osdDestination.NodeId && _osdDestination.Port > 0)
            {
                var edgeOut = nodeData.SystemData.EdgeOutputs.FirstOrDefault(o => o.EOsdPort == _osdDestination.Port);
                if (edgeOut != null)
                {
                    SetHidDestination(edgeOut.Flags.HasFlag(EdgeOutFlags.OsdIsActive));

                    // For a remote OSD, the OSD node's edge output names the KVM target; when it
                    // differs from ours, this node's own edge output is rewritten to match.
                    if (_isRemoteOsd)
                    {
                        if (_kvmDestination.NodeId != edgeOut.KNodeId || _kvmDestination.Port != edgeOut.KPort)
                        {
                            SetKvmForRemoteOsd(edgeOut.KNodeId.Value, edgeOut.KPort);
                        }
                    }
                }
            }
        }

        private void NodeManager_SystemStatusReceived(NodeData nodeData)
        {
            // LEDs follow the KVM node only, and only when a keyboard is attached.
            if (nodeData.SystemData.NodeId != _kvmDestination.NodeId) return;
            if (!_hidDevices.Any(d => d.DeviceType == HidDeviceType.Keyboard)) return;

            // The edge input is found by KPort, then its status by KChId; that status's
            // DEdgeInUsbLock becomes the LED bits.
            var edgeIn = nodeData.SystemData.EdgeInputs.FirstOrDefault(i => i.KPort == _kvmDestination.Port);
            if (edgeIn == null) return;

            var edgeInStatus = nodeData.SystemStatus.EdgeInputs.FirstOrDefault(i => i.ChId == edgeIn.KChId);
            if (edgeInStatus == null) return;

            if (edgeInStatus.DEdgeInUsbLock != _keyboardLeds) SetKeyboardLeds(edgeInStatus.DEdgeInUsbLock);
        }

        private void SetHidDestination(bool isOsdActive)
        {
            if (_isOsdActive != isOsdActive)
            {
                _isOsdActive = isOsdActive;
                _hidDestination = isOsdActive ? _osdDestination : _kvmDestination;

                Log.Debug($"KVM Input {PortIndex}: Sending HID to {(isOsdActive ? "OSD" : "KVM")}.");
            }
        }

        private void SetKvmForRemoteOsd(Guid nodeId, ushort port)
        {
            try
            {
                var systemData = _nodeManager.GetNodeDataById(_systemSettings.NodeId)?.SystemData;
                // PortIndex indexes this node's EdgeOutputs; an index out of range returns without
                // sending.
                if (systemData == null || !systemData.EdgeOutputs.WithinCount(PortIndex)) return;

                var edgeOut = systemData.EdgeOutputs[PortIndex];
                // Changes the node manager's system data for this node in place, then sends the
                // whole serialized record to the local server control port.
                edgeOut.KNodeId.Value = nodeId;
                edgeOut.KPort = port;

                // The buffer is sized by GetMaxSize, and all of it is sent, including any bytes
                // past the serialized data.
                var buffer = new byte[SystemData.Serializer.GetMaxSize(systemData)];
                SystemData.Serializer.Write(buffer, systemData);

                _udpSender.Send(new IPEndPoint(IPAddress.Loopback, _systemSettings.ServerControlPort), buffer, buffer.Length);
            }
            catch (Exception e)
            {
                Log.Warn("Error while setting KVM destination for the remote OSD: " + e.Message);
            }
        }

        private void SetKeyboardLeds(byte leds)
        {
            _keyboardLeds = leds;
            foreach (var device in _hidDevices)
            {
                if (device.DeviceType == HidDeviceType.Keyboard)
                {
                    device.SetKeyboardLeds((HidDevice.KeyboardLed)_keyboardLeds);
                }
            }
        }


        private void HidDevice_DataReceived(HidDevice device, byte[] data, int size)
        {
            // With no endpoints the report is dropped before a sequence number is used.
            if (_hidDestination.Endpoints.Count == 0) return;

            var hidData = new byte[HeaderSize + size];
            // Pre-increment makes the first packet to a destination carry 1. Switching between KVM
            // and OSD continues the new destination's own count.
            var sn = device.DeviceType == HidDeviceType.Keyboard ? ++_hidDestination.KeyboardSn : ++_hidDestination.MouseSn;
            hidData[0] = (byte)device.DeviceType;
            hidData[1] = sn;
            Buffer.BlockCopy(data, 0, hidData, 2, size);

            // The check avoids building the trace string when tracing is off.
            if (TraceQueue.TraceEnabled) LogHidPacketSend(device, data, size, sn, _hidDestination.Endpoints);

            foreach (var endpoint in _hidDestination.Endpoints)
            {
                _udpSender.Send(endpoint, hidData, hidData.Length);
            }

            if (device.DeviceType == HidDeviceType.Keyboard)
            {
                // The shortcut check gets the raw report, without the header.
                HandleKeyboard(data);
            }
        }


        private void HandleKeyboard(byte[] hidData)
        {
            // HID data is modifier (byte) + 1 byte unused + up to 6 key bytes
            if (hidData.Length < 3 || hidData[0] > 0) return; // Only check for no modifier

            const byte keyLockScroll = 71;
            var key = hidData[2];

            // Only the first key slot is checked; a zero there ends the current press.
            if (_scrollDown && key == 0)
            {
                _scrollDown = false;
            }
            else if (!_scrollDown && key == keyLockScroll)
            {
                _scrollDown = true;

                var now = Environment.TickCount;
                // Example: presses at 10,000 and 10,300 ms differ by 300, so the OSD toggles. The
                // second press does not update the time, so a third press at 10,600 (600 from the
                // first) starts a new double tap instead of toggling again.
                if (now - _lastScrollDownTime <= 400) // If < this and the same as last key - means that the key was pressed twice (in rapid succession)
                {
                    SetOsdActiveState(!_isOsdActive);
                }
                else
                {
                    _lastScrollDownTime = now;
                }
            }
        }

        /// <summary>
        /// Sets the flag in the node manager's system data for the OSD node and sends the whole
        /// record to that node's control port. It does nothing when the flag already matches.
        /// _isOsdActive is not changed here; it changes when new data reaches
        /// NodeManager_SystemDataReceived.
        /// </summary>
        private void SetOsdActiveState(bool isActive)
        {
            var systemData = _nodeManager.GetNodeDataById(_osdDestination.NodeId)?.SystemData;
            if (systemData == null) return;

            var edgeOut = systemData.EdgeOutputs.FirstOrDefault(o => o.EOsdPort == _osdDestination.Port);
            if (edgeOut == null || edgeOut.Flags.HasFlag(EdgeOutFlags.OsdIsActive) == isActive) return;

            try
            {
                if (isActive)
                {
                    edgeOut.Flags |= EdgeOutFlags.OsdIsActive;
                }
                else
                {
                    edgeOut.Flags &= ~EdgeOutFlags.OsdIsActive;
                }

                var buffer = new byte[SystemData.Serializer.GetMaxSize(systemData)];
                SystemData.Serializer.Write(buffer, systemData);

                foreach (var endpoint in _osdDestination.Endpoints) // Only one, really
                {
                    // Keeps each OSD endpoint's address but replaces its port with
                    // ServerControlPort, so a local OSD is reached over loopback.
                    _udpSender.Send(new IPEndPoint(endpoint.Address, _systemSettings.ServerControlPort), buffer, buffer.Length);
                }
            }
            catch (Exception e)
            {
                Log.Warn("Error while setting OSD active state: " + e.Message);
            }
        }

        private static TraceQueue Log = new("HidSender");

        private void LogHidPacketSend(HidDevice device, byte[] data, int size, byte seqNum, List<IPEndPoint> endPoints)
        {
            Log.Trace($"{device.DeviceType}: {device.UsbPort} | Seq: {seqNum:000} | {BitConverter.ToString(data, 0, size)} => {string.Join(' ', endPoints)}");
        }
    }
}

/*
 * Listens for HID packets over UDP on one port across every configured local address and raises
 * DataReceived for each new packet, tagged with PortIndex. Each address gets its own UdpClient in
 * _udpClients, keyed by endpoint, and UpdateUdpClients reconciles that map whenever the address
 * list or port changes. Receives are asynchronous: each completion drops repeats by
 * per-device-type sequence number, then re-arms on the same client. Addresses and port may be set
 * before or after Start, and clients created while running begin receiving at once.
 */
using FENVAVEL.Logging;
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using FENVAVEL.Echo.DataModels;

namespace FENVAVEL.Echo.Compositor.Hid;

public class HidReceiver
{
    public byte PortIndex { get; private set; }
    public event Action<HidPacket> DataReceived;

    private static readonly TraceQueue Log = new TraceQueue("HidReceiver");

    private bool _isRunning;
    /// <summary>
    /// Changed under _lock by update and clear; Start iterates it without the lock.
    /// </summary>
    private readonly Dictionary<IPEndPoint, ClientData> _udpClients = new();
    private List<IPAddress> _localIpAddresses = new();
    private readonly object _lock = new();
    private string _destName;
    private ushort _port;
    /// <summary>
    /// The counters start at 0, so a first packet with sequence 0 is dropped. After 255, a 0 is
    /// accepted because it differs from the stored 255.
    /// </summary>
    private byte _keyboardSeqNum;
    private byte _mouseSeqNum;
    private byte _otherSeqNum;

    public HidReceiver(byte portIndex, ushort port, string destName = null)
    {
        PortIndex = portIndex;
        _port = port;
        // Used only in log text, for example "Port 5000".
        _destName = destName ?? $"Port {port}";
    }

    public void Start()
    {
        // Clients are created before _isRunning is set, so UpdateUdpClients does not start
        // receives and the loop below starts each exactly once.
        UpdateUdpClients();
        _isRunning = true;

        foreach (var udpClient in _udpClients.Values)
            udpClient.Client.BeginReceive(ReceiveHidData, udpClient);
    }

    public void Close()
    {
        _isRunning = false;
        ClearClients();
    }

    public void SetLocalIpAddresses(IEnumerable<IPAddress> localIpAddresses)
    {
        // Comparison is order-sensitive; a reordered list is stored again, but existing endpoints
        // are kept.
        if (!_localIpAddresses.SequenceEqual(localIpAddresses))
        {
            _localIpAddresses = localIpAddresses.ToList();
            UpdateUdpClients();
        }
    }

    public void SetNetwokPort(ushort port)
    {
        if (_port != port)
        {
            _port = port;
            Log.Debug($"Setting {_destName} HID receive port to {port}");
            UpdateUdpClients();
        }
    }

    private void UpdateUdpClients()
    {
        // Port 0 means no listening; existing clients are left untouched.
        if (_port == 0) return;

        lock (_lock)
        {
            var endPoints = _localIpAddresses.Select(ip => new IPEndPoint(ip, _port)).ToList();

            // The ToList snapshot lets entries be removed while looping.
            foreach (var ep in _udpClients.Keys.Where(k => !endPoints.Contains(k)).ToList())
            {
                _udpClients[ep].Client?.Close();
                _udpClients.Remove(ep);
            }

            foreach (var ep in endPoints)
            {
                if (!_udpClients.ContainsKey(ep))
                {
                    try
                    {
                        var udpClient = new ClientData()
                            { RemoteEndPoint = new IPEndPoint(IPAddress.Any, 0), Client = new UdpClient(ep) };
                        _udpClients[ep] = udpClient;
                        if (_isRunning)
                            udpClient.Client.BeginReceive(ReceiveHidData, udpClient);
                    }
                    catch (Exception e)
                    {
                        // A failed bind is not stored, so the endpoint is tried again on the next
                        // update.
                        Log.Warn($"Error while creating a new UDP Client: {e.Message}");
                    }
                }
            }
        }
    }

    private void ClearClients()
    {
        lock (_lock)
        {
            foreach (var c in _udpClients.Values)
                c.Client?.Close();

            _udpClients.Clear();
        }
    }

    private void ReceiveHidData(IAsyncResult asyncResult)
    {
        // After Close, receives are not re-armed and the loop ends.
        if (!_isRunning) return;

        var udpData = asyncResult.AsyncState as ClientData;
        if (udpData?.Client?.Client == null) return;

        try
        {
            var receivedData = udpData.Client.EndReceive(asyncResult, ref udpData.RemoteEndPoint);
            // Byte 0 is the device type, byte 1 the sequence number, and the rest the payload; a
            // 10-byte datagram yields 8 bytes of HidData. Datagrams of 2 bytes or fewer are
            // skipped, but receiving still re-arms.
            if (receivedData.Length > 2)
            {
                var deviceType = (HidDeviceType)receivedData[0];
                var seqNum = receivedData[1];

                if (UpdateHidSeqNum(deviceType, seqNum))
                {
                    var rawHidPacket = new byte[receivedData.Length - 2];
                    Buffer.BlockCopy(receivedData, 2, rawHidPacket, 0, rawHidPacket.Length);
                    ProcessHidPacket(rawHidPacket, deviceType, seqNum, udpData.RemoteEndPoint.Address);
                }
            }

            // DataReceived handlers run before the next receive is armed, so a slow handler delays
            // the next packet on this socket.
            if (udpData.Client.Client != null)
                udpData.Client.BeginReceive(ReceiveHidData, udpData);
        }
        catch (ObjectDisposedException) { }
        catch (Exception e)
        {
            Log.Warn($"Error while receiving HID data: {e.Message}");

            // Other errors are logged and receiving is re-armed, so one bad datagram does not stop
            // the listener.
            try
            {
                if (_isRunning && udpData.Client.Client != null)
                    udpData.Client.BeginReceive(ReceiveHidData, udpData);
            }
            catch (ObjectDisposedException) { }
            catch (Exception ex)
            {
                Log.Warn($"Error while restarting HID receive: {ex.Message}");
            }
        }
    }

    /// <summary>
    /// Returns true only when the number differs from the last accepted one for that type; any
    /// other type value is dropped. The counters are shared by all clients, so the same packet
    /// arriving on two addresses is delivered once.
    /// </summary>
    bool UpdateHidSeqNum(HidDeviceType deviceType, byte seqNum)
    {
        switch (deviceType)
        {
            case HidDeviceType.Keyboard:
                if (_keyboardSeqNum != seqNum)
                {
                    _keyboardSeqNum = seqNum;
                    return true;
                }

                break;
            case HidDeviceType.Mouse:
                if (_mouseSeqNum != seqNum)
                {
                    _mouseSeqNum = seqNum;
                    return true;
                }

                break;
            case HidDeviceType.Other:
                if (_otherSeqNum != seqNum)
                {
                    _otherSeqNum = seqNum;
                    return true;
                }

                break;
        }

        return false;
    }

    private void ProcessHidPacket(byte[] rawHidPacket, HidDeviceType deviceType, byte hidSeqNum, IPAddress ipAddress)
    {
        var hidPacket = new HidPacket
        {
            DestinationPortIndex = PortIndex, Type = deviceType, HidData = rawHidPacket, SequenceNum = hidSeqNum
        };

        if (TraceQueue.TraceEnabled)
        {
            Log.Trace($"{ipAddress} => {_destName} {hidPacket.GetInfo()}");
        }

        DataReceived?.Invoke(hidPacket);
    }

    /// <summary>
    /// Per-socket state handed to each BeginReceive and recovered in the callback.
    /// </summary>
    private class ClientData
    {
        public UdpClient Client;
        public IPEndPoint RemoteEndPoint;
    }
}

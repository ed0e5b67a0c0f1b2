/*
 * Forwards locally attached USB keyboards and mice to a remote unit over UDP, and in a USB-C KVM
 * test mode writes keyboard and mouse reports taken from bus configuration into HID gadget device
 * files. Start opens the UDP client, removes any leftover gadget and scans devices once, then runs
 * a background poll thread plus a one-second timer. Each timer tick advances the USB-C mode state
 * machine, rescans devices and sends a status chunk. The timer rebuilds _allDevices and _pollFds
 * under _hidDevicesLock, and the poll thread reads them under the same lock. Gadget load and
 * removal are queued on the hal's ActionsQueue instead of running on the timer thread.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using FENVAVEL.Data;
using FENVAVEL.Echo.Common;
using FENVAVEL.Echo.Compositor.Hardware;
using FENVAVEL.Echo.DataModels;
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Echo.Discovery.Protocol;
using FENVAVEL.Echo.Hardware;
using FENVAVEL.Logging;
using Mono.Unix.Native;

namespace FENVAVEL.Echo.Compositor.Hid;

public class HidManager
{
    private const int _hidDeviceCheckInterval_ms = 1000; //How frequently to detect changed in HID devices (usb plug/unplug, etc.)
    private const int _hidDeviceUpdateTimeout_ms = 6000; //Timeout after usbg enable kvm_test command

    private const string _kbGadgetFilePath = "/dev/hidg0";
    private const string _mGadgetFilePath = "/dev/hidg1";

    private const ushort USBC_MODE_NORMAL = 0;
    private const ushort USBC_MODE_KVM_TEST = 1;
    private const ushort KVM_PORT_USBC = 4;

    /// <summary>
    /// Normal goes to EnteringKvmTestMode when config asks for test mode, then to
    /// KvmTestGadgetLoadedMode once the gadget loads. It moves to KvmDevicesUpdatedMode when the
    /// device set changes or the timeout passes, then to KvmTestMode after one tick with no change.
    /// LeavingKvmTestMode leads back to Normal.
    /// </summary>
    public enum UsbCPortMode
    {
        NormalMode = 0,
        EnteringKvmTestMode = 1,
        KvmTestGadgetLoadedMode = 2,
        KvmDevicesUpdatedMode = 3,
        KvmTestMode = 4,
        LeavingKvmTestMode = 5
    }

    /// <summary>
    /// Written by the timer thread and by queued actions, and read by ProcessVerticalIntervalTasks,
    /// with no lock around it.
    /// </summary>
    public UsbCPortMode UsbCMode;

    public event Action HidChanged;

    private static readonly TraceQueue Log = new TraceQueue("HidManager");

    private readonly System.Collections.Generic.List<HidDevice> _allDevices = new();
    private readonly object _hidDevicesLock = new();
    /// <summary>
    /// Entry i always belongs to _allDevices[i], so a ready entry maps straight to its device.
    /// </summary>
    private Pollfd[] _pollFds = Array.Empty<Pollfd>();
    /// <summary>
    /// Last scanned index list; a new scan that differs from it triggers a full reopen, and Close
    /// empties it so the next scan rebuilds.
    /// </summary>
    private int[] _hidDeviceIndexes = Array.Empty<int>();
    private UdpClient _rpuClient;
    private IPEndPoint _rpuHidEndpoint = new(IPAddress.Parse("192.168.199.2"), 59020);
    private IPEndPoint _rpuStsEndpoint = new(IPAddress.Parse("192.168.199.2"), 59030);
    private bool _isRunning;
    private Timer _timer;
    private HalTpc _hal;
    /// <summary>
    /// Set when the gadget load succeeds; the KvmTestGadgetLoadedMode timeout is measured from it.
    /// </summary>
    private DateTime _deviceUpdateTimeoutStart = DateTime.MinValue;

    /// <summary>
    /// Backing store for the StatusChunk view; the whole 9 bytes are the UDP status payload.
    /// </summary>
    readonly byte[] _stsChunkBuffer = new byte[9];
    readonly byte[] _kbHidReport = new byte[8];
    /// <summary>
    /// Holds the last keyboard report so an unchanged one is not rewritten; it starts all zero, so
    /// an all-zero first report is never written.
    /// </summary>
    readonly byte[] _kbHidReportPrev = new byte[8];
    readonly byte[] _mHidReport = new byte[5];
    readonly byte[] _mHidReportPrev = new byte[5];

    public HidManager(HalTpc hal)
    {
        _hal = hal;
    }

    public bool IsHidInputConnected(int usbPort)
    {
        // Devices of type Other do not count; _allDevices is read here without the lock.
        return _allDevices.Any(d => d.UsbPort == usbPort && d.DeviceType != HidDeviceType.Other);
    }

    public void Start()
    {
        _isRunning = true;
        _rpuClient = new UdpClient(AddressFamily.InterNetwork);
        // Also forces the mode to Normal before the first scan.
        ExitKvmTestMode(); //In case a gadget was left loaded previously
        UpdateHidDevices();
        var hidProcessThread = new Thread(ProcessHidReadAndSend)
            { Name = nameof(ProcessHidReadAndSend), IsBackground = true };
        hidProcessThread.Start();
        // The first scan already ran synchronously, so the timer waits one interval before its
        // first tick.
        _timer = new Timer(UpdateHidDevices, null, _hidDeviceCheckInterval_ms, _hidDeviceCheckInterval_ms);
    }

    public void Close()
    {
        // A second Close does nothing; the poll thread leaves its loop at the next check of
        // _isRunning, which the 250 ms poll timeout bounds.
        if (!_isRunning) return;
        _isRunning = false;
        _timer?.Dispose();
        _rpuClient?.Close();
        _allDevices.ForEach(d => d.Close());
        _allDevices.Clear();
        _hidDeviceIndexes = Array.Empty<int>();
    }

    void UpdateHidDevices(object state = null)
    {
        bool devicesChanged = false;

        try
        {
            _hal.EnsureBusStatus();

            // Only a Normal-to-test or test-to-Normal change is acted on; a config change during
            // an intermediate mode waits until that mode settles.
            if (_hal.BusConfig.TryGet((byte)_hal.NodeID, ConfigType.UsbCMode, 0, out var data))
            {
                var mode = data[1];

                if (UsbCMode == UsbCPortMode.NormalMode && mode == USBC_MODE_KVM_TEST)
                {
                    UsbCMode = UsbCPortMode.EnteringKvmTestMode;
                    // The mode leaves NormalMode first, so later ticks do not queue the load again
                    // while the action is pending.
                    _hal.ActionsQueue.Add(() => EnterKvmTestMode());
                }
                else if (UsbCMode == UsbCPortMode.KvmTestMode && mode == USBC_MODE_NORMAL)
                {
                    UsbCMode = UsbCPortMode.LeavingKvmTestMode;
                    _hal.ActionsQueue.Add(() => ExitKvmTestMode());
                }
            }

            // The flag is true in exactly the three modes in which the gadget is loaded.
            var hidDeviceIndexes = HidDevice.GetHidDeviceIndexes(UsbCMode == UsbCPortMode.KvmTestGadgetLoadedMode ||
                                                                 UsbCMode == UsbCPortMode.KvmDevicesUpdatedMode ||
                                                                 UsbCMode == UsbCPortMode.KvmTestMode);
            // SequenceEqual is order-sensitive, so the same indexes in a new order also count as a
            // change.
            devicesChanged = !hidDeviceIndexes.SequenceEqual(_hidDeviceIndexes);

            if (devicesChanged)
            {
                lock (_hidDevicesLock)
                {
                    // Every device is closed and reopened, including ones that did not change.
                    _allDevices.ForEach(d => d.Close());
                    _allDevices.Clear();
                    // Indexes are stored before opening, so a device that fails to open is not
                    // retried until the index set changes again.
                    _hidDeviceIndexes = hidDeviceIndexes;

                    foreach (var i in _hidDeviceIndexes)
                    {
                        try
                        {
                            _allDevices.Add(new HidDevice(i));
                        }
                        catch (Exception e)
                        {
                            Log.Warn($"Error adding USB HID Device {i}: {e.Message}");
                        }
                    }

                    foreach (var device in _allDevices)
                        device.DataReceived += HidDevice_DataReceived;

                    // Sized by devices actually opened, not by indexes, so a failed open leaves no
                    // gap between the two arrays.
                    _pollFds = new Pollfd[_allDevices.Count];
                    for (var i = 0; i < _allDevices.Count; i++)
                    {
                        _pollFds[i].fd = _allDevices[i].Handle;
                        _pollFds[i].events = PollEvents.POLLIN;
                    }
                }

                // Raised on the timer thread, outside the lock.
                HidChanged?.Invoke();
            }
        }
        catch (Exception e)
        {
            Log.Warn(e, $"Error while updating HID devices: {e.Message}");
        }

        // Example: the gadget loads at t=0 and no device change follows, so the first tick after 6
        // s moves to KvmDevicesUpdatedMode. A later tick with no change then enters KvmTestMode,
        // so test mode starts only once the device set is stable.
        if (UsbCMode == UsbCPortMode.KvmTestGadgetLoadedMode)
        {
            if (devicesChanged || (DateTime.UtcNow - _deviceUpdateTimeoutStart) >
                TimeSpan.FromMilliseconds(_hidDeviceUpdateTimeout_ms))
            {
                UsbCMode = UsbCPortMode.KvmDevicesUpdatedMode;
            }
        }
        else if (UsbCMode == UsbCPortMode.KvmDevicesUpdatedMode)
        {
            if (!devicesChanged)
            {
                UsbCMode = UsbCPortMode.KvmTestMode;
            }
        }

        // Send HID overall status to RPU
        try
        {
            var hwDesc = _hal.BusStatus.HardwareModelAndVersion;

            // Four data bytes are sent; only byte 0 carries a value, which is 1 in KvmTestMode and
            // 0 otherwise.
            var offReport = new StatusChunk(_stsChunkBuffer) { NodeIdx = (byte)_hal.NodeID, Length = 4 };
            offReport.Data[3] = 0;
            offReport.Data[2] = 0;
            offReport.Data[1] = 0;
            offReport.Data[0] = UsbCMode == UsbCPortMode.KvmTestMode ? (byte)1 : (byte)0;

            var chunkFound = false;

            // Nothing is sent unless this hardware model declares an HidPortUsbMode block with
            // index 0; if several match, the last one sets the offset.
            if (StatusDeclarations.Blocks.TryGetValue(hwDesc, out var blocks))
            {
                foreach (var (blockName, index, offset) in blocks)
                {
                    if (blockName == StatusType.HidPortUsbMode && index == 0)
                    {
                        chunkFound = true;
                        offReport.Offset = (ushort)(offset + 84);
                    }
                }
            }

            if (chunkFound)
            {
                _rpuClient.Send(_stsChunkBuffer, _rpuStsEndpoint);
                if ((int)TraceQueue.Level > 4)
                    Log.Trace($"Status buffer: Device.UsbCMode => {offReport.Data[0]}");
            }
        }
        catch (Exception e)
        {
            Log.Warn(e, $"Error while sending HID status: {e.Message}");
        }
    }

    private void HidDevice_DataReceived(HidDevice device, byte[] data, int size)
    {
        // The port is cast to a byte below, so negative ports are rejected here.
        if (device.DeviceType == HidDeviceType.Other || device.UsbPort < 0) return; //Pass-through only USB keyboards and mice

        // Layout is type, port, then 4 report bytes for a mouse or 8 for a keyboard; a keyboard
        // report therefore becomes a 10-byte datagram.
        Span<byte> dataToSend = stackalloc byte[(device.DeviceType == HidDeviceType.Mouse ? 6 : 10)];
        dataToSend[0] = (byte)device.DeviceType;
        dataToSend[1] = (byte)device.UsbPort;
        for (var i = 2; i < dataToSend.Length; i++)
            dataToSend[i] = data[i - 2];

        if ((int)TraceQueue.Level > 4)
            Log.Trace($"{device.DeviceType}: {device.UsbPort} | {BitConverter.ToString(data, 0, size)}");

        _rpuClient.Send(dataToSend, _rpuHidEndpoint);
    }

    /// <summary>
    /// The lock is held through each poll of up to 250 ms, so a device rebuild on the timer thread
    /// waits for the poll to return. Ready devices then have their pending packets sent.
    /// </summary>
    private void ProcessHidReadAndSend()
    {
        while (_isRunning)
        {
            // Read without the lock; the timer replaces the array as a whole rather than editing
            // it.
            if (_pollFds.Length > 0)
            {
                try
                {
                    lock (_hidDevicesLock)
                    {
                        Syscall.poll(_pollFds, (uint)_pollFds.Length, 250);
                        for (var i = 0; i < _pollFds.Length; i++)
                        {
                            if ((_pollFds[i].revents & PollEvents.POLLIN) != 0)
                            {
                                _allDevices[i].SendAllPendingHidInputPackets();
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.Warn(e, $"Error while processing HID read and send: {e.Message}");
                }
            }
            else
            {
                // With no devices, sleeps instead of spinning.
                Thread.Sleep(250);
            }
        }
    }

    /// <summary>
    /// Acts only in KvmTestMode. Config words from index 24 are split low byte first: words 24–25
    /// fill the first four mouse bytes, and words 26–29 fill the eight keyboard bytes. A report is
    /// written to its gadget file only when it differs from the previous one.
    /// </summary>
    public void ProcessVerticalIntervalTasks()
    {
        if (UsbCMode != UsbCPortMode.KvmTestMode)
            return;

        if (_hal.BusConfig.TryGet((byte)_hal.NodeID, ConfigType.KvmUsbC, 0, out var usbCkvmData))
        {
            var baseIndex = 24;
            // Example: word 26 = 0x0504 gives report bytes 0x04 then 0x05.
            _kbHidReport[0] = (byte)(usbCkvmData[baseIndex + 2] & 0xFF);
            _kbHidReport[1] = (byte)((usbCkvmData[baseIndex + 2] >> 8) & 0xFF);
            _kbHidReport[2] = (byte)(usbCkvmData[baseIndex + 3] & 0xFF);
            _kbHidReport[3] = (byte)((usbCkvmData[baseIndex + 3] >> 8) & 0xFF);
            _kbHidReport[4] = (byte)(usbCkvmData[baseIndex + 4] & 0xFF);
            _kbHidReport[5] = (byte)((usbCkvmData[baseIndex + 4] >> 8) & 0xFF);
            _kbHidReport[6] = (byte)(usbCkvmData[baseIndex + 5] & 0xFF);
            _kbHidReport[7] = (byte)((usbCkvmData[baseIndex + 5] >> 8) & 0xFF);
            var reportsEqual = true;
            for (var i = 0; i < _kbHidReport.Length; i++)
            {
                if (_kbHidReport[i] != _kbHidReportPrev[i])
                {
                    reportsEqual = false;
                    break;
                }
            }

            if (!reportsEqual)
            {
                // The file is opened and closed on every write; no exception is caught here, so
                // write errors reach the caller.
                File.WriteAllBytes(_kbGadgetFilePath, _kbHidReport);
                if ((int)TraceQueue.Level > 4)
                    Log.Trace("USB-C Keyboard Out => " + BitConverter.ToString(_kbHidReport, 0, 8));
            }

            Buffer.BlockCopy(_kbHidReport, 0, _kbHidReportPrev, 0, _kbHidReport.Length);

            // The fifth mouse byte is not filled from config and keeps its initial zero.
            _mHidReport[0] = (byte)(usbCkvmData[baseIndex] & 0xFF);
            _mHidReport[1] = (byte)((usbCkvmData[baseIndex] >> 8) & 0xFF);
            _mHidReport[2] = (byte)(usbCkvmData[baseIndex + 1] & 0xFF);
            _mHidReport[3] = (byte)((usbCkvmData[baseIndex + 1] >> 8) & 0xFF);
            reportsEqual = true;
            for (var i = 0; i < _mHidReport.Length; i++)
            {
                if (_mHidReport[i] != _mHidReportPrev[i])
                {
                    reportsEqual = false;
                    break;
                }
            }

            if (!reportsEqual)
            {
                File.WriteAllBytes(_mGadgetFilePath, _mHidReport);
                if ((int)TraceQueue.Level > 4)
                    Log.Trace("USB-C Mouse Out => " + BitConverter.ToString(_mHidReport, 0, 5));
            }

            Buffer.BlockCopy(_mHidReport, 0, _mHidReportPrev, 0, _mHidReport.Length);
        }
    }

    private void EnterKvmTestMode()
    {
        Log.Info("USB-C Mode: Entering KVM Loopback Test mode");

        // Runs from the hal's action queue; exit codes 0 and 248 are both treated as loaded.
        var res = Common.Utils.Execute("gt", $"load kvm_test", out var resultMessage);

        switch (res)
        {
            case 0:
            case 248: //Gadget already loaded result code
                // Starts the clock for the device-update timeout checked by the timer.
                _deviceUpdateTimeoutStart = DateTime.UtcNow;
                UsbCMode = UsbCPortMode.KvmTestGadgetLoadedMode;
                break;
            default:
                Log.Error($"Error loading kvm_test gadget. Exit code: {res}, msg: {resultMessage}");
                Log.Info("USB-C Mode: Returning to Normal mode");
                // Back in Normal, a later tick that still sees test mode in config queues another
                // load attempt.
                UsbCMode = UsbCPortMode.NormalMode;
                break;
        }
    }

    private void ExitKvmTestMode()
    {
        Log.Info("USB-C Mode: Entering Normal mode and removing gadget if present");

        // The command's result is not checked; the mode becomes Normal either way.
        Common.Utils.Execute("gt", "rm -rf kvm_test", true);

        UsbCMode = UsbCPortMode.NormalMode;
    }
}

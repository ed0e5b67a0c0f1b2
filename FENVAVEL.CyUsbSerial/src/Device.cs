/*
 * Wraps one opened native handle with a monitor so that callers sharing a device and interface
 * take turns using it. Two instances are equal when their device and interface numbers match,
 * whatever handle each holds.
 */
using FENVAVEL.CyUsbSerial.Interop;
using static FENVAVEL.CyUsbSerial.Interop.CyUSBSerialNative;

namespace FENVAVEL.CyUsbSerial;

internal class Device(DeviceHandle handle, byte deviceNumber, byte interfaceNumber) : IDisposable, IEquatable<Device>
{
    private readonly object _lock = new();
    private DeviceHandle _handle = handle;
    public byte DeviceNumber { get; private set; } = deviceNumber;
    public byte InterfaceNumber { get; private set; } = interfaceNumber;


    public void Dispose()
    {
        _handle.Dispose();
    }

    public bool Equals(Device other)
    {
        return other is not null && (DeviceNumber == other.DeviceNumber && InterfaceNumber == other.InterfaceNumber);
    }

    /// <summary>
    /// Returns while still holding the monitor, so each call must be paired with Unlock on the same
    /// thread.
    /// </summary>
    public DeviceHandle Lock()
    {
        Monitor.Enter(_lock);
        return _handle;
    }

    public void Unlock()
    {
        Monitor.Exit(_lock);
    }
}

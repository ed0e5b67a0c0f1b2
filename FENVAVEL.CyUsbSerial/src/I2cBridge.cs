/*
 * Runs I2C writes and reads through one shared Device. Each call takes the device lock, passes the
 * handle to the native transfer, and releases the lock in finally even if the call throws. A
 * non-zero status is then logged with its ReturnStatus name and reduced to a boolean result.
 * Bridges opened for the same device and interface share one Device, and so share its lock.
 */
using FENVAVEL.Logging;
using static FENVAVEL.CyUsbSerial.Interop.CyUSBSerialNative;

namespace FENVAVEL.CyUsbSerial;

public class I2cBridge
{
    private static readonly TraceQueue Log = new(typeof(I2cBridge));
    private readonly Device _device;

    internal I2cBridge(Device device)
    {
        _device = device;
    }

    public byte DeviceNumber
    {
        get { return _device.DeviceNumber; }
    }

    public byte InterfaceNumber
    {
        get { return _device.InterfaceNumber; }
    }

    /// <summary>
    /// The 2000 ms timeout and the stop and NAK flags are passed to the native call unchanged.
    /// </summary>
    public bool Write(byte slaveAddress, ReadOnlySpan<byte> buffer, out ushort bytesWritten, uint timeoutMs = 2000,
        bool isStopBit = true, bool isNakBit = false)
    {
        var statusCode = 0;

        try
        {
            // Lock is called inside the try, so the finally releases a monitor that was actually
            // taken.
            statusCode = CyI2cWrite(_device.Lock(), slaveAddress, buffer, out bytesWritten, timeoutMs, isStopBit, isNakBit);
        }
        finally
        {
            _device.Unlock();
        }

        if (statusCode != 0)
        {
            Log.Error($"Dev{_device.DeviceNumber}, Interface {_device.InterfaceNumber} Write returned {(ReturnStatus)statusCode}");
        }

        // The result is true only for status 0. The status name goes to the log, not back to the
        // caller.
        return statusCode == 0;
    }

    public bool Read(byte slaveAddress, Span<byte> buffer, out ushort bytesRead, uint timeoutMs = 2000,
        bool isStopBit = true, bool isNakBit = false)
    {
        var statusCode = 0;

        try
        {
            statusCode = CyI2cRead(_device.Lock(), slaveAddress, buffer, out bytesRead, timeoutMs, isStopBit, isNakBit);
        }
        finally
        {
            _device.Unlock();
        }

        if (statusCode != 0)
        {
            Log.Error($"Dev{_device.DeviceNumber}, Interface {_device.InterfaceNumber} Read returned {(ReturnStatus)statusCode}");
        }

        // The result is true only for status 0. The status is not returned, so callers cannot tell
        // a timeout from any other failure.
        return statusCode == 0;
    }
}

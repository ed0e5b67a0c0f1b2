/*
 * Starts the native library, enumerates attached devices that answer a signature request, and
 * records the role of each interface. Startup must run before OpenI2c and Shutdown ends the
 * session. OpenI2c looks up the cached device list, checks that the requested interface is I2C,
 * and reuses any live Device already open for that device and interface. Because of that reuse,
 * bridges opened for the same pair share one native handle and one lock.
 */
using FENVAVEL.Logging;
using static FENVAVEL.CyUsbSerial.Interop.CyUSBSerialNative;

namespace FENVAVEL.CyUsbSerial;

public static class Library
{
    private static readonly TraceQueue Log = new("CyUsbSerial");
    
    /// <summary>
    /// Filled only by Startup. Its index, not the native device number, is the devNum that OpenI2c
    /// takes.
    /// </summary>
    private static Device[] _attachedDevices = [];
    /// <summary>
    /// Weak references let an open Device be reused while some bridge still holds it. Once it has
    /// been collected, the next OpenI2c reopens the native handle.
    /// </summary>
    private static Dictionary<(byte devNum, byte interfaceNum), WeakReference<global::FENVAVEL.CyUsbSerial.Device>> _openDevices = new();

    public static void Startup()
    {
        var statusCode = CyLibraryInit();
        if (statusCode != 0)
        {
            var message = $"{nameof(CyLibraryInit)} returned {(ReturnStatus)statusCode}";
            Log.Error(message);
            throw new Exception(message);
        }

        var devCount = (byte)0;
        // On success devCount holds the number of native devices. Numbers 0 through devCount-1 are
        // then queried one by one.
        statusCode = CyGetListofDevices(ref devCount);
        if (statusCode != 0)
        {
            var message = $"{nameof(CyGetListofDevices)} returned {(ReturnStatus)statusCode}.";
            Log.Error(message);
            throw new Exception(message);
        }

        var foundDevices = new List<Device>();
        for (var devNum = 0; devNum < devCount; devNum++)
        {
            var devInfo = new DeviceInfo();
            statusCode = CyGetDeviceInfo((byte)devNum, ref devInfo);

            // A device whose info cannot be read is logged and left out, not treated as fatal.
            if (statusCode != 0)
            {
                Log.Info($"{nameof(CyGetDeviceInfo)}({devNum} returned {(ReturnStatus)statusCode}");
                continue;
            }

            // Skipped devices leave no entry in the list. If native device 0 is skipped, array
            // index 0 then holds native device 1, which is why DeviceNumber is stored separately.
            if (!IsCypressDevice((byte)devNum))
            {
                continue;
            }

            var device = new Device();
            device.DeviceNumber = (byte)devNum;
            // The native name fields are fixed-size byte arrays padded with NUL, so the trailing
            // zeros are trimmed.
            device.Manufacturer = System.Text.Encoding.ASCII.GetString(devInfo.ManufacturerName).TrimEnd('\0');
            device.SerialNumber = System.Text.Encoding.ASCII.GetString(devInfo.SerialNum).TrimEnd('\0');
            device.ProductName = System.Text.Encoding.ASCII.GetString(devInfo.ProductName).TrimEnd('\0');
            
            for (int i = 0; i < devInfo.NumInterfaces; i++)
            {
                // Each interface adds exactly one entry, CDC or Vendor SPI/I2C or Disabled, so the
                // list index equals the interface number used by OpenI2c. Vendor interfaces of any
                // other type add their own type, so later indices stay aligned.
                switch (devInfo.DeviceClass[i])
                {
                    // A CDC interface records its reported device type unchanged.
                    case DeviceClass.CDC:
                        device.InterfaceFunctionality.Add(devInfo.DeviceType[i]);
                        break;
                    case DeviceClass.Vendor:
                        switch (devInfo.DeviceType[i])
                        {
                            case DeviceType.SPI:
                                device.InterfaceFunctionality.Add(DeviceType.SPI);
                                device.IsSpi = true;
                                break;
                            case DeviceType.I2C:
                                device.InterfaceFunctionality.Add(DeviceType.I2C);
                                device.IsI2c = true;
                                break;
                            default:
                                device.InterfaceFunctionality.Add(devInfo.DeviceType[i]);
                                break;
                        }
                        break;
                    // Any class other than CDC or Vendor is recorded as Disabled, so OpenI2c
                    // rejects it.
                    default:
                        device.InterfaceFunctionality.Add(DeviceType.Disabled);
                        break;
                }
            }
            
            Log.Info($"Found {device.Manufacturer}, {device.SerialNumber}, {device.ProductName} @ {device.DeviceNumber}, interfaces [{string.Join(",",device.InterfaceFunctionality.Select((v,i)=>$"{i}=>{v}"))}]");
            foundDevices.Add(device);
        }

        // Replaces the previous list as a whole, so a second Startup discards devices found
        // earlier.
        _attachedDevices = foundDevices.ToArray();
    }

    /// <summary>
    /// Return true if this device is a Cypress device.
    /// </summary>
    private static bool IsCypressDevice(byte devNum)
    {
        // Opens interface 0 only for this probe. The using below closes the handle when the method
        // returns.
        var statusCode = CyOpen(devNum, 0, out var handle);
        if (statusCode != 0)
        {
            Log.Debug($"{nameof(CyOpen)}({devNum} returned {(ReturnStatus)statusCode}");
            return false;
        }

        using var devHandle = new DeviceHandle(handle);
        Span<byte> signature = stackalloc byte[4];
        statusCode = CyGetSignature(devHandle, signature);

        // The signature bytes are not inspected. Any successful read counts as a match.
        return statusCode == 0;
    }

    public static void Shutdown()
    {
        // The caches are cleared before the native exit, so they are empty even if CyLibraryExit
        // fails and throws.
        _attachedDevices = [];
        _openDevices.Clear();
        var statusCode = CyLibraryExit();
        if (statusCode != 0)
        {
            throw new Exception($"{nameof(CyLibraryExit)} returned {(ReturnStatus)statusCode}.");
        }
    }

    public static I2cBridge OpenI2c(byte devNum, byte interfaceNum)
    {
        // devNum indexes the filtered list built by Startup. With no Startup, the list is empty
        // and every value throws here.
        if (devNum >= _attachedDevices.Length) 
            throw new ArgumentOutOfRangeException(nameof(devNum), $"{devNum} >= {_attachedDevices.Length}");

        // ref avoids copying the struct. The same interface list would be reached either way,
        // since List is a reference type.
        ref var attachedDev = ref _attachedDevices[devNum];
        if (interfaceNum >= attachedDev.InterfaceFunctionality.Count) 
            throw new ArgumentOutOfRangeException(nameof(interfaceNum), $"{interfaceNum} >= {attachedDev.InterfaceFunctionality.Count}");

        // Only interfaces recorded as I2C can be opened. CDC, SPI, Disabled and any other types
        // throw ArgumentException.
        if (attachedDev.InterfaceFunctionality[interfaceNum] != DeviceType.I2C) 
            throw new ArgumentException($"Interface {interfaceNum} doesn't support {DeviceType.I2C}, actual is {attachedDev.InterfaceFunctionality[interfaceNum]}");

        // A new handle is opened when no entry exists or when the earlier Device has been
        // collected. Otherwise the live Device is reused.
        if (!_openDevices.TryGetValue((devNum, interfaceNum), out var weakDevice) || !weakDevice.TryGetTarget(out var device))
        {
            // The native open takes the real device number kept in the struct, not the list index.
            var statusCode = CyOpen(attachedDev.DeviceNumber, interfaceNum, out var handle);
            if (statusCode != 0)
            {
                var message = $"{nameof(CyOpen)}({attachedDev.DeviceNumber}, {interfaceNum}) return {(ReturnStatus)statusCode}";
                Log.Error(message);
                throw new ApplicationException(message);
            }
            
            // The new Device and its cache key use the list index as DeviceNumber, so bridge log
            // messages show that index.
            device = new global::FENVAVEL.CyUsbSerial.Device(new DeviceHandle(handle), devNum, interfaceNum);
            _openDevices[(devNum, interfaceNum)] = new WeakReference<global::FENVAVEL.CyUsbSerial.Device>(device);
        }

        return new I2cBridge(device);
    }

    /// <summary>
    /// Snapshot of one enumerated device, shadowing the outer Device class inside Library. That is
    /// why the handle-owning class is written with its full name elsewhere in this class.
    /// </summary>
    private struct Device
    {
        public byte DeviceNumber;
        public List<DeviceType> InterfaceFunctionality;
        public bool IsI2c;
        public bool IsSpi;
        public string Manufacturer;
        public string SerialNumber;
        public string ProductName;

        public Device()
        {
            DeviceNumber = 0;
            IsI2c = false;
            IsSpi = false;
            Manufacturer = null;
            SerialNumber = null;
            ProductName = null;
            InterfaceFunctionality = new List<DeviceType>();
        }
    }
}

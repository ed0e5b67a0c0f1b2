using FENVAVEL.Echo.DataModels;
using FENVAVEL.Logging;
using IniParser;
using IniParser.Model;
using Mono.Unix.Native;
using System.Globalization;
using System.Runtime.InteropServices;

namespace FENVAVEL.Echo.Compositor.Hid
{
    public partial class HidDevice
    {
        #region Public types

        /// <summary>
        /// Keys reported over HID when NumLock, CapsLock, ScrollLock, Compose, or Kana pressed.
        /// </summary>
        [Flags]
        public enum KeyboardLed : byte
        {
            None = 0,
            NumLock = 1,
            CapsLock = 2,
            ScrollLock = 4,
            Compose = 8,
            Kana = 16
        }

        #endregion Public types

        #region Public members

        public event Action<HidDevice, byte[], int> DataReceived;

        /// <summary>
        /// Handle to the USB HID device.
        /// </summary>
        public int Handle { get; private set; }
        /// <summary>
        /// Device name
        /// </summary>
        public string Name { get; private set; }
        /// <summary>
        /// USB port location on device.
        /// </summary>
        public int UsbPort { get; private set; }
        /// <summary>
        /// Whether this is a mouse or a keyboard.
        /// </summary>
        public HidDeviceType DeviceType { get; private set; } = HidDeviceType.Other;

        public HidDevice(int hidIndex)
        {
            _hidIndex = hidIndex;
            Handle = GetHandle(hidIndex);
            // Retry yields -1 on failure. Zero is also rejected.
            if (Handle <= 0)
            {
                throw new Exception($"Can't open HID input device {hidIndex}, device doesn't exist.");
            }

            var info = GetHidInfo(hidIndex);
            if (info == null)
            {
                throw new Exception($"Can't open HID input device {hidIndex}, device doesn't exist.");
            }

            var phys = info["HID_PHYS"];
            Name = info["HID_NAME"];
            // The USB-C port is always accepted here, even though index listing excludes it by
            // default.
            UsbPort = GetUsbPort(phys, true);
            DeviceType = GetHidDeviceType(hidIndex);
            _inputHandle = GetInputHandle(hidIndex);
            if (_inputHandle > 0)
            {
                // The grab is on the evdev node and only happens when one was found. The result of
                // the ioctl is not checked.
                ioctl(_inputHandle, EVIOCGRAB, 1); //Grab HID device so nothing else intercepts it. 
            }

            _isRunning = true;
            Log.Info($"{DeviceType} HID Device '{Name}' is connected to USB port {UsbPort}.");
        }

        /// <summary>
        /// The finalizer releases both descriptors if Close was never called.
        /// </summary>
        ~HidDevice()
        {
            Close();
        }

        /// <summary>
        /// Close the HID Device's file handle.
        /// </summary>
        public void Close()
        {
            _isRunning = false;
            // Resetting each handle to 0 makes Close repeatable, so the finalizer won't close a
            // descriptor twice.
            if (Handle > 0)
            {
                Syscall.close(Handle);
                Handle = 0;
            }
            if (_inputHandle > 0)
            {
                Syscall.close(_inputHandle);
                _inputHandle = 0;
            }
        }

        /// <summary>
        /// Lists the card numbers of all USB devices that are HID (keyboard/mouse) and attached to USB port 0-3.
        /// </summary>
        /// <returns>int[] of HID card device indexes for USB port 0-3.</returns>
        public static int[] GetHidDeviceIndexes(bool includeUsbCPort = false)
        {
            // A sorted set returns indexes ascending and without duplicates.
            var devInputs = new SortedSet<int>();
            if (Directory.Exists("/dev"))
            {
                foreach (var hidrawPath in Directory.GetFiles("/dev", "hidraw*"))
                {
                    // The 11 characters stripped are "/dev/hidraw". A suffix that is not an
                    // integer makes int.Parse throw.
                    var input = int.Parse(hidrawPath.Substring(11));
                    var info = GetHidInfo(input);
                    // A device is listed only if it has a physical path on a known port and is
                    // typed as a mouse or keyboard.
                    if (info?.ContainsKey("HID_PHYS") == true && GetUsbPort(info["HID_PHYS"], includeUsbCPort) > -1 && GetHidDeviceType(input) != HidDeviceType.Other)
                    {
                        devInputs.Add(input);
                    }
                }
            }
            return devInputs.ToArray();
        }

        #endregion Public members

        #region Private members

        /// <summary>
        /// Ioctl definition to get full, exclusive access to a device, bypassing all other connected handles.
        /// </summary>
        private const uint EVIOCGRAB = 0x40044590;

        private static TraceQueue Log = new TraceQueue("HidDevice");

        /// <summary>
        /// Ioctl function from libc for sending commands to HID file devices.
        /// </summary>
        /// <param name="fd">Open file handle.</param>
        /// <param name="code">Ioctl code.</param>
        /// <param name="args">Ioctl arguments.</param>
        /// <returns>Result code.</returns>
        [DllImport("libc", SetLastError = true)]
        private static extern int ioctl(int fd, UInt32 code, int args);

        /// <summary>
        /// USB port 0-3 location paths
        /// </summary>
        private static readonly string[] UsbDevicePaths = { "usb-xhci-hcd.0.auto-1.5.4", "usb-xhci-hcd.0.auto-1.5.5", "usb-xhci-hcd.0.auto-1.5.6", "usb-xhci-hcd.0.auto-1.6", };

        private static readonly string UsbCDevicePath = "usb-xhci-hcd.0.auto-1.1";

        private int _hidIndex;
        private int _inputHandle;
        private bool _isRunning;
        private byte[] _inputReportBuffer = new byte[64];

        /// <summary>
        /// Open the file handle to a Linux HID device.
        /// </summary>
        /// <param name="hidIndex"></param>
        /// <returns></returns>
        private static int GetHandle(int hidIndex)
        {
            string deviceNodeName = $"/dev/hidraw{hidIndex}";
            if (!File.Exists(deviceNodeName))
            {
                throw new FileNotFoundException($"Can't open HID input device {hidIndex}, {deviceNodeName} doesn't exist.");
            }
            return Retry(() => Syscall.open(deviceNodeName, OpenFlags.O_RDONLY | OpenFlags.O_NONBLOCK));
        }

        private static int GetInputHandle(int hidIndex)
        {
            var hidInputDir = $"/sys/class/hidraw/hidraw{hidIndex}/device/input";
            if (!Directory.Exists(hidInputDir))
            {
                // 0 means no event node. Callers test for a value above 0.
                return 0;
            }
            var inputX = Directory.GetDirectories(hidInputDir, "input*").FirstOrDefault();
            if (inputX == null)
            {
                return 0;
            }
            var eventX = Directory.GetDirectories(inputX, "event*").FirstOrDefault();
            if (eventX == null)
            {
                return 0;
            }
            return Syscall.open("/dev/input/" + Path.GetFileName(eventX), OpenFlags.O_RDONLY | OpenFlags.O_NONBLOCK);
        }

        private static int Retry(Func<int> sysfunc)
        {
            int result;
            while (true)
            {
                result = sysfunc();
                int lastError = Marshal.GetLastWin32Error();

                // Only EINTR is retried. Any other failure returns the negative result to the
                // caller.
                if (result >= 0 || lastError != (int)Errno.EINTR) { break; }
                Thread.Sleep(10);
            }

            return result;
        }

        private static int GetUsbPort(string phys, bool includeUsbCPort = false)
        {
            if (phys != null)
            {
                for (int i = 0; i < UsbDevicePaths.Length; i++)
                {
                    // This is a prefix match, so devices behind a hub on one of these ports report
                    // that port.
                    if (phys.StartsWith(UsbDevicePaths[i]))
                    {
                        return i;
                    }
                }
                if (includeUsbCPort && phys.StartsWith(UsbCDevicePath))
                {
                    // USB-C maps to the index one past the fixed ports, which is 4.
                    return UsbDevicePaths.Length;
                }
            }
            return -1;
        }

        private static KeyDataCollection GetHidInfo(int index)
        {
            string inputFilename = $"/sys/class/hidraw/hidraw{index}/device/uevent";
            if (File.Exists(inputFilename))
            {
                FileIniDataParser fileIniData = new FileIniDataParser();
                return fileIniData.ReadFile(inputFilename).Global;
            }
            return null;
        }

        private static HidDeviceType GetHidDeviceType(int hidIndex)
        {
            var sysfsInputLocation = $"/sys/class/hidraw/hidraw{hidIndex}/device/input";
            if (Directory.Exists(sysfsInputLocation))
            {
                string[] results = Directory.GetDirectories(sysfsInputLocation);
                if (results.Length > 0)
                {
                    return GetHidDeviceType(results.First());
                }
            }
            return HidDeviceType.Other;
        }

        private static HidDeviceType GetHidDeviceType(string sysfsInputLocation)
        {
            var capEv = File.ReadAllText(sysfsInputLocation + "/capabilities/ev");
            var capKeys = File.ReadAllText(sysfsInputLocation + "/capabilities/key");
            var evArray = capEv.Split(" ");
            Array.Reverse(evArray);
            // The capability files list hex words with the most significant word first. Reversing
            // puts the lowest word at index 0. HexNumber tolerates the trailing newline.
            var ev = UInt64.Parse(evArray[0], NumberStyles.HexNumber);
            var keysArray = capKeys.Split(" ");
            Array.Reverse(keysArray);
            var keys = keysArray.Select(i => UInt64.Parse(i, NumberStyles.HexNumber)).ToArray();
            bool evRep = (ev & (1 << 1)) != 0;  // EV_REP
            bool evKey = (ev & (1 << 2)) != 0;  // EV_KEY
            // Bit 272 is bit 16 of word 4. TestBit returns false when fewer words exist.
            bool keyBtnLeft = TestBit(keys, 272);       // KEY_BTN_LEFT
            if (evKey && keyBtnLeft)
            {
                // The mouse test comes first, so a device with both keys and a left button counts
                // as a mouse.
                return HidDeviceType.Mouse;
            }
            else
            {
                // All keyboard key codes are < 256. Filter any buttons like Mute volume button that are == 256 or sleep buttons.
                var lower128keyBits = keys[0] & 0xFFFFFFFFFFFFFFFE; // Mask out 256, the first bit in second byte, whichn fits in the first element in the array. 
                if (evRep && lower128keyBits > 0) //Both of these are compatible with X11 implementation
                {
                    return HidDeviceType.Keyboard;
                }
            }
            return HidDeviceType.Other;
        }

        private static bool TestBit(ulong[] wordArray, int bit)
        {
            int word = bit / 64;
            int notch = bit % 64;
            if (word >= wordArray.Length) { return false; }
            ulong mask = 1UL << notch;
            return (wordArray[word] & mask) != 0;
        }

        internal unsafe void SendAllPendingHidInputPackets()
        {
            while (_isRunning)
            {
                int readResult;
                var buffer = _inputReportBuffer;
                // The buffer is pinned only while the native read writes into it.
                fixed (byte* p = buffer)
                {
                    IntPtr ptr = (IntPtr)p;
                    readResult = (int)Syscall.read(Handle, ptr, (ulong)buffer.Length);
                    // Reads of three bytes or fewer are not forwarded. On a non-blocking handle,
                    // -1 (such as no data pending) ends the drain.
                    if (readResult > 3)
                    {
                        Send(buffer, readResult);
                    }
                    else if (readResult < 0)
                    {
                        return;  // Not enough data to read.
                    }
                }
            }
        }

        private void Send(byte[] data, int dataSize)
        {
            if (DeviceType == HidDeviceType.Mouse)
            {
                // Mouse reports over six bytes are logged and dropped.
                if (dataSize > 6)
                {
                    // Could not send mouse command. Larger than max report of 6 bytes.
                    Log.Warn("Unsupported Mouse data: " + BitConverter.ToString(data));
                    return;
                }

                if (dataSize == 6)
                {
                    Scale12BitMouseReportDeltasTo8Bit(data);
                }
                // Mouse reports are always cut to four bytes. Trailing bytes of 5-byte reports are
                // dropped unconverted.
                dataSize = 4;
            }
            // Handlers get the shared read buffer, which the next read overwrites. They must copy
            // any data they keep before returning.
            DataReceived?.Invoke(this, data, dataSize);
        }

        /// <summary>
        /// Some mice report back with 12 bit signed deltas, rather than 8 bit. Need to scale these down.
        /// </summary>
        /// <param name="data">6-byte data HID report.</param>
        private void Scale12BitMouseReportDeltasTo8Bit(byte[] data)
        {
            // Report bytes 1-3 hold two packed 12-bit deltas: X is the low nibble of byte 2 over
            // byte 1, Y is byte 3 over the high nibble of byte 2. With bytes 0x34, 0x21, 0x05, X =
            // 0x134 = 308 and Y = 0x052 = 82.
            int deltaX = ((data[2] & 0x0f) << 8) | data[1];
            int deltaY = (data[3] << 4) | ((data[2] & 0xf0) >> 4);
            data[1] = ReinterpretCast<sbyte, byte>(GetInt8FromInt12(deltaX));
            data[2] = ReinterpretCast<sbyte, byte>(GetInt8FromInt12(deltaY));
            // The wheel byte moves up to index 3, so the first four bytes match the 8-bit layout
            // of buttons, X, Y, wheel.
            data[3] = data[4];
        }

        /// <summary>
        /// Convert signed 12-bit value to a signed 8-bit value.
        /// </summary>
        /// <param name="signed12BitVal">Number to convert with sign in bit represented as an Int32.</param>
        /// <returns>Number between -128 and 127.</returns>
        private sbyte GetInt8FromInt12(int signed12BitVal)
        {
            // Bit 11 is the 12-bit sign. Filling bits 12-15 makes the low 16 bits a
            // two's-complement short, so 0xFFF becomes -1 and 0x800 becomes -2048.
            if ((signed12BitVal & 0x800) > 0)
            {
                signed12BitVal |= 0xf000;  // Push sign in bit to sign of word.
            }
            short sval = ReinterpretCast<int, short>(signed12BitVal);
            // Out-of-range deltas are clamped, not scaled proportionally. 308 becomes 127, and
            // -2048 becomes -128.
            if (sval > 127)
            {
                return 127;
            }
            else if (sval < -128)
            {
                return -128;
            }
            else
            {
                return (sbyte)(sval & 0xFF);
            }
        }

        #endregion Private members
    }
}

/*
 * Binds the native cyusbserial library for device enumeration, opening and closing handles, and
 * UART, I2C, SPI and GPIO transfers, and declares the structs and enums those calls marshal. Every
 * native entry point returns an int that callers compare with ReturnStatus.SUCCESS (0). The
 * transfer helpers pin caller memory, put its address and length into a DataBuffer, make the
 * native call while the memory is still pinned, then read TransferCount back as the byte count. A
 * raw handle from CyOpen can be wrapped in DeviceHandle so that CyClose runs when the handle is
 * released.
 */
using System;
using System.Buffers;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using FENVAVEL.Logging;
using Microsoft.Win32.SafeHandles;
using static FENVAVEL.CyUsbSerial.Interop.CyUSBSerialNative;

namespace FENVAVEL.CyUsbSerial.Interop
{
    /// <summary>
    /// C# P/Invoke wrapper for the CyUSBSerial API.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal static class CyUSBSerialNative
    {
        /// <summary>
        /// DllImport resolves this bare name through the runtime's native library probing, which
        /// adds the platform's file extension.
        /// </summary>
        private const string LIB = "cyusbserial";

        /// <summary>
        /// These sizes fix the lengths of DeviceInfo's by-value arrays; if one differs from the
        /// native struct, every field after it is read from the wrong offset.
        /// </summary>
        public const int CY_STRING_DESCRIPTOR_SIZE = 256;
        public const int CY_MAX_DEVICE_INTERFACE = 5;

        // --- Library init/exit ---
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CyLibraryInit();

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CyLibraryExit();

        // --- Enumeration ---
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CyGetListofDevices(ref byte numDevices);

        /// <summary>
        /// DeviceInfo holds arrays, so it is not blittable and the marshaller copies it in and back
        /// out around the call.
        /// </summary>
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CyGetDeviceInfo(byte deviceNumber, ref DeviceInfo deviceInfo);

        /// <summary>
        /// Marking deviceInfoList [Out] makes the marshaller copy the entries back after the call;
        /// the list capacity travels as a byte, so at most 255 entries can be described.
        /// </summary>
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CyGetDeviceInfoVidPid(
            VidPid vidPid,
            ref byte deviceNumber,
            [Out] DeviceInfo[] deviceInfoList,
            ref byte deviceCount,
            byte infoListLength);

        /// <summary>
        /// The handle comes back as a raw IntPtr; wrap it in DeviceHandle so that CyClose runs once
        /// the handle is released.
        /// </summary>
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CyOpen(byte deviceNumber, byte interfaceNumber, out IntPtr handle);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CyClose(IntPtr handle);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CyGetLibraryVersion(out LibraryVersion version);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CyGetFirmwareVersion(IntPtr handle, out FirmwareVersion version);

        /// <summary>
        /// The private extern below takes no length, so the span is checked for at least 4 bytes
        /// before its first element is passed. An empty or 3-byte span throws here and never
        /// reaches native code.
        /// </summary>
        public static int CyGetSignature(DeviceHandle handle, Span<byte> signature)
        {
            if (signature.Length < 4)
                throw new ArgumentException("Signature span must be at least 4 bytes.", nameof(signature));

            // Passing the span's first element by ref hands native code a pointer to the span's
            // storage, which the runtime keeps fixed for the duration of the call.
            ref byte r = ref MemoryMarshal.GetReference(signature);
            return CyGetSignature(handle.DangerousGetHandle(), ref r);
        }

        /// <summary>
        /// EntryPoint names the export explicitly because this private overload shares its C# name
        /// with the public span wrapper above, and C# tells them apart by parameter types.
        /// </summary>
        [DllImport(LIB, EntryPoint = "CyGetSignature", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CyGetSignature(IntPtr handle, ref byte signature);

        // --- UART / SPI / I2C / GPIO ---
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CyGetUartConfig(IntPtr handle, ref UartConfig config);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CySetUartConfig(IntPtr handle, ref UartConfig config);

        /// <summary>
        /// buffer.Buffer must point at memory that stays pinned until the call returns; UartRead
        /// below does this for a byte array.
        /// </summary>
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CyUartRead(IntPtr handle, ref DataBuffer buffer, uint timeoutMs);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CyUartWrite(IntPtr handle, ref DataBuffer buffer, uint timeoutMs);

        /// <summary>
        /// MarshalAs I1 sends the bool as one byte instead of the default four-byte Win32 BOOL.
        /// </summary>
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CyUartSetRts(IntPtr handle, [MarshalAs(UnmanagedType.I1)] bool value);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CyUartSetDtr(IntPtr handle, [MarshalAs(UnmanagedType.I1)] bool value);

        /// <summary>
        /// CTS, DSR and DCD states come back as a raw byte rather than a bool.
        /// </summary>
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CyUartGetCts(IntPtr handle, out byte value);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CyUartGetDsr(IntPtr handle, out byte value);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CyUartGetDcd(IntPtr handle, out byte value);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CyUartSetFlowControl(IntPtr handle, FlowControlModes mode);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CyUartSendBreak(IntPtr handle, ushort durationMs);

        /// <summary>
        /// The delegate is marshalled to a native function pointer; the caller must keep the
        /// delegate referenced for as long as native code may invoke it, because the GC does not
        /// see native references. The ushort it receives matches the CallbackEvents bit layout.
        /// </summary>
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CySetEventNotification(IntPtr handle, EventNotificationDelegate callback);

        // I2C
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CyGetI2cConfig(IntPtr handle, ref I2cConfig config);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CySetI2cConfig(IntPtr handle, ref I2cConfig config);

        /// <summary>
        /// Spans longer than 65535 bytes are rejected because the written count is returned as a
        /// ushort. On any nonzero status, both I2C directions are reset before the original status
        /// is returned; for example, a timed-out write returns ErrorIoTimeout (11) after both
        /// resets.
        /// </summary>
        public static unsafe int CyI2cWrite(DeviceHandle device, byte slaveAddress, ReadOnlySpan<byte> buffer, out ushort bytesWritten, uint timeoutMs = 2000, bool isStopBit = true, bool isNakBit = false)
        {
            if (buffer.Length > ushort.MaxValue)
                throw new ArgumentException("too big", nameof(buffer));

            var config = new I2cDataConfig
            {
                SlaveAddress = slaveAddress,
                IsStopBit = isStopBit,     // true: STOP after transfer
                IsNakBit = isNakBit
            };

            // pin once; no copy. keep pinned until the call returns.
            fixed (byte* pinned = &MemoryMarshal.GetReference(buffer))
            {
                // Length is the whole span; for an empty span it is 0.
                var dataBuffer = new DataBuffer
                {
                    Buffer = (IntPtr)pinned,   // pointer to caller memory
                    Length = (uint)buffer.Length,
                    TransferCount = 0
                };

                // dataBuffer goes by ref so that native code can update TransferCount. rc is
                // captured before the resets, so it always reports the transfer, not a reset.
                int rc = CyI2cWrite(device.DangerousGetHandle(), ref config, ref dataBuffer, timeoutMs);

                if (rc != (int)ReturnStatus.SUCCESS)
                {
                    // reset both directions after a failed transfer
                    CyI2cReset(device.DangerousGetHandle(), I2cMode.Read);
                    // The reset return codes are discarded.
                    CyI2cReset(device.DangerousGetHandle(), I2cMode.Write);
                }

                // The cast keeps the low 16 bits of TransferCount, which covers any count up to
                // the 65535-byte limit checked above.
                bytesWritten = (ushort)dataBuffer.TransferCount;
                return rc;
            }
        }

        /// <summary>
        /// Reading mirrors CyI2cWrite, except that native code fills the caller's writable span;
        /// only the first bytesRead bytes come from the device, and this method does not clear the
        /// rest.
        /// </summary>
        public static unsafe int CyI2cRead(DeviceHandle device, byte slaveAddress, Span<byte> buffer, out ushort bytesRead, uint timeoutMs = 2000, bool isStopBit = true, bool isNakBit = false)
        {
            if (buffer.Length > ushort.MaxValue)
                throw new ArgumentException("too big", nameof(buffer));

            var config = new I2cDataConfig
            {
                SlaveAddress = slaveAddress,
                IsStopBit = isStopBit,
                IsNakBit = isNakBit
            };

            // Pin once; no copy. Keep the span pinned until this returns.
            fixed (byte* pinned = &MemoryMarshal.GetReference(buffer))
            {
                var dataBuffer = new DataBuffer
                {
                    Buffer = (IntPtr)pinned,
                    Length = (uint)buffer.Length,
                    TransferCount = 0
                };

                // The overload taking IntPtr and refs resolves to the private extern, not back to
                // this wrapper.
                int rc = CyI2cRead(device.DangerousGetHandle(), ref config, ref dataBuffer, timeoutMs);

                if (rc != (int)ReturnStatus.SUCCESS)
                {
                    // reset both directions after a failed transfer
                    CyI2cReset(device.DangerousGetHandle(), I2cMode.Read);
                    CyI2cReset(device.DangerousGetHandle(), I2cMode.Write);
                }

                bytesRead = (ushort)dataBuffer.TransferCount;
                return rc;
            }
        }

        /// <summary>
        /// The public wrappers above take DeviceHandle and spans, so these externs are reachable
        /// only through them.
        /// </summary>
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        private static extern int CyI2cWrite(IntPtr handle, ref I2cDataConfig dataConfig, ref DataBuffer buffer, uint timeoutMs);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        private static extern int CyI2cRead(IntPtr handle, ref I2cDataConfig dataConfig, ref DataBuffer buffer, uint timeoutMs);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CyI2cGetStatus(IntPtr handle, byte scbIndex, out byte status);

        /// <summary>
        /// I2cMode is passed as a single byte: Read = 0, Write = 1.
        /// </summary>
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CyI2cReset(IntPtr handle, [MarshalAs(UnmanagedType.I1)] I2cMode mode);

        // SPI
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CyGetSpiConfig(IntPtr handle, ref SpiConfig config);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CySetSpiConfig(IntPtr handle, ref SpiConfig config);

        /// <summary>
        /// Both DataBuffers must point at memory that stays pinned during the call; MakeBuffer and
        /// WithPinnedBuffer produce such pointers.
        /// </summary>
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CySpiReadWrite(IntPtr handle, ref DataBuffer readBuffer, ref DataBuffer writeBuffer, uint timeoutMs);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CySpiGetStatus(IntPtr handle, out uint status);

        /// <summary>
        /// hardReset is sent as a one-byte bool.
        /// </summary>
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CySpiReset(IntPtr handle, [MarshalAs(UnmanagedType.I1)] bool hardReset);

        // GPIO
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CyGetGpioValue(IntPtr handle, byte gpioNumber, out byte value);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CySetGpioValue(IntPtr handle, byte gpioNumber, byte value);

        /// <summary>
        /// A negative count (the default, -1) means the whole array: a 64-byte array gives Length
        /// 64, while count 10 gives Length 10 starting at element 0. The caller owns pin and must
        /// call Free on it after the native call returns, or the array stays pinned.
        /// </summary>
        public static DataBuffer MakeBuffer(byte[] array, out GCHandle pin, int count = -1)
        {
            if (array == null) throw new ArgumentNullException(nameof(array));
            if (count < 0) count = array.Length;

            // The array stays pinned until the caller frees pin, which it does once the native
            // call that uses the returned struct has returned.
            pin = GCHandle.Alloc(array, GCHandleType.Pinned);
            return new DataBuffer
            {
                Buffer = pin.AddrOfPinnedObject(),
                Length = (uint)count,
                TransferCount = 0
            };
        }

        /// <summary>
        /// The address is valid only inside action; the finally block unpins the array even if
        /// action throws, and action's int (usually a status) is returned unchanged.
        /// </summary>
        public static int WithPinnedBuffer(byte[] array, Func<IntPtr, int> action)
        {
            if (array == null) throw new ArgumentNullException(nameof(array));
            var pin = GCHandle.Alloc(array, GCHandleType.Pinned);
            try
            {
                return action(pin.AddrOfPinnedObject());
            }
            finally
            {
                pin.Free();
            }
        }

        /// <summary>
        /// The whole array is offered as capacity. bytesRead is taken from TransferCount after the
        /// call, whatever status is returned.
        /// </summary>
        public static int UartRead(IntPtr handle, byte[] buffer, uint timeoutMs, out uint bytesRead)
        {
            bytesRead = 0;
            // The using declaration disposes at method exit, after CyUartRead has returned, so the
            // array cannot move while native code writes into it.
            using var pinned = new Pinned(buffer);

            var buf = new DataBuffer
            {
                Buffer = pinned.Pointer,
                Length = (uint)buffer.Length,
                TransferCount = 0
            };

            int rc = CyUartRead(handle, ref buf, timeoutMs);
            bytesRead = buf.TransferCount;
            return rc;
        }

        // --- Safe handle variant (preferred over raw IntPtr) ---
        public sealed class DeviceHandle : SafeHandle
        {
            /// <summary>
            /// The interop marshaller needs a parameterless constructor to create SafeHandle
            /// subclasses; this one starts with the invalid zero handle.
            /// </summary>
            private DeviceHandle() : this(IntPtr.Zero) { }

            /// <summary>
            /// Because ownsHandle is true, ReleaseHandle runs on Dispose or finalization.
            /// </summary>
            public DeviceHandle(IntPtr raw) : base(raw, ownsHandle: true) { }

            /// <summary>
            /// Zero is the only invalid value, and SafeHandle never calls ReleaseHandle for an
            /// invalid handle.
            /// </summary>
            public override bool IsInvalid => handle == IntPtr.Zero;

            /// <summary>
            /// Returns true only when CyClose reports SUCCESS; false tells the runtime that
            /// releasing the handle failed.
            /// </summary>
            protected override bool ReleaseHandle()
            {
                // IMPORTANT: This calls the native library's exported CyClose, not
                // SafeHandle.Close/Dispose, so no recursion.
                return CyUSBSerialNative.CyClose(handle) == (int)ReturnStatus.SUCCESS;
            }
        }

        /// <summary>
        /// With pinned true, Pointer holds the object's fixed address; with false, a Normal handle
        /// only keeps the object alive and Pointer stays zero. Free zeroes the handle field, so a
        /// second Dispose does nothing.
        /// </summary>
        private struct GCHandleScope : IDisposable
        {
            private GCHandle _handle;
            public IntPtr Pointer { get; private set; }
            public GCHandleScope(object arrayOrBlittable, bool pinned = true)
            {
                _handle = GCHandle.Alloc(arrayOrBlittable, pinned ? GCHandleType.Pinned : GCHandleType.Normal);
                Pointer = pinned ? _handle.AddrOfPinnedObject() : IntPtr.Zero;
            }
            public void Dispose() { if (_handle.IsAllocated) _handle.Free(); Pointer = IntPtr.Zero; }
        }

        /// <summary>
        /// The array is pinned from construction until Dispose; Free clears _h, so IsAllocated
        /// guards against a second Free.
        /// </summary>
        private sealed class Pinned : IDisposable
        {
            private GCHandle _h;
            public IntPtr Pointer { get; }
            public Pinned(byte[] a) { _h = GCHandle.Alloc(a, GCHandleType.Pinned); Pointer = _h.AddrOfPinnedObject(); }
            public void Dispose() { if (_h.IsAllocated) _h.Free(); }
        }

        // --- Enums, structs, delegates, constants ---
        [Flags]
        public enum CallbackEvents : ushort
        {
            None = 0,
            UartRxEvent = 1 << 0,
            UartTxEvent = 1 << 1,
            UartOverrunError = 1 << 2,
            UartParityError = 1 << 3,
            UartFramingError = 1 << 4,
            /// <summary>
            /// The SPI flags begin at bit 8 (0x100 and 0x200), while the UART flags use 0x01
            /// through 0x10, so both groups fit in one ushort without overlapping.
            /// </summary>
            SpiUnderflowError = 1 << 8,
            SpiBusError = 1 << 9,
        }

        /// <summary>
        /// C# structs default to sequential layout: an 8-byte pointer plus two uints makes 16 bytes
        /// on 64-bit, and 12 on 32-bit.
        /// </summary>
        public struct DataBuffer
        {
            public IntPtr Buffer;
            public uint Length;
            public uint TransferCount;
        }

        public enum DeviceClass : byte
        {
            Disabled = 0x00,
            CDC = 0x02,
            PHDC = 0x0F,
            Vendor = 0xFF
        }

        public struct DeviceInfo
        {
            public VidPid vidPid;
            public byte NumInterfaces;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = CY_STRING_DESCRIPTOR_SIZE)]
            public byte[] ManufacturerName;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = CY_STRING_DESCRIPTOR_SIZE)]
            public byte[] ProductName;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = CY_STRING_DESCRIPTOR_SIZE)]
            public byte[] SerialNum;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = CY_STRING_DESCRIPTOR_SIZE)]
            public byte[] DeviceFriendlyName;

            /// <summary>
            /// DeviceType has the default int underlying type, so each of these 5 elements is 4
            /// bytes, whereas each DeviceClass element is 1 byte.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = CY_MAX_DEVICE_INTERFACE)]
            public DeviceType[] DeviceType;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = CY_MAX_DEVICE_INTERFACE)]
            public DeviceClass[] DeviceClass;

            /// <summary>
            /// DeviceSerialBlock is int-sized as well.
            /// </summary>
            public DeviceSerialBlock DeviceBlock;
        }

        public enum DeviceSerialBlock
        {
            SCB0 = 0,
            SCB1 = 1,
            MFG = 2
        }

        public enum DeviceType
        {
            Disabled = 0x00,
            UART = 0x01,
            SPI = 0x02,
            I2C = 0x03,
            JTAG = 0x04,
            MFG = 0x05
        }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void EventNotificationDelegate(ushort eventsNotified);

        /// <summary>
        /// With natural alignment the fields fall at offsets 0, 1, 2 and 4, giving 8 bytes with no
        /// padding.
        /// </summary>
        public struct FirmwareVersion
        {
            public byte majorVersion;
            public byte minorVersion;
            public ushort patchNumber;
            public uint buildNumber;
        }

        [Flags]
        public enum FlowControlModes : byte
        {
            None = 0,
            RtsCts = 1 << 0,
            XonXoff = 1 << 1
        }

        /// <summary>
        /// With Pack = 1 the struct is exactly 8 bytes: a 4-byte uint, two one-byte bools and two
        /// reserved bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct I2cConfig
        {
            public uint Bitrate;
            [MarshalAs(UnmanagedType.I1)] public bool IsMaster;
            [MarshalAs(UnmanagedType.I1)] public bool EnablePreciseTiming;
            public byte reserved0;
            public byte reserved1;
        }

        /// <summary>
        /// The struct is packed to 3 bytes, one per field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct I2cDataConfig
        {
            public byte SlaveAddress;
            [MarshalAs(UnmanagedType.I1)] public bool IsStopBit;
            [MarshalAs(UnmanagedType.I1)] public bool IsNakBit;
        }

        public enum I2cMode : byte
        {
            Read = 0,
            Write = 1
        }

        /// <summary>
        /// The fields take 5 bytes, and 2-byte alignment for the ushort pads the struct to 6.
        /// </summary>
        public struct LibraryVersion
        {
            public byte majorVersion;
            public byte minorVersion;
            public ushort patch;
            public byte buildNumber;
        }

        /// <summary>
        /// Members after SUCCESS number themselves upward: ErrorIoTimeout is 11 and
        /// ErrorStatusMonitorExist is 22. Inserting a member would shift every later code.
        /// </summary>
        public enum ReturnStatus
        {
            SUCCESS = 0,
            ErrorAccessDenied,
            ErrorDriverInitFailed,
            ErrorDeviceInfoFetchFailed,
            ErrorDriverOpenFailed,
            ErrorInvalidParameter,
            ErrorRequestFailed,
            ErrorDownloadFailed,
            ErrorFirmwareInvalidSignature,
            ErrorInvalidFirmware,
            ErrorDeviceNotFound,
            ErrorIoTimeout,
            ErrorPipeHalted,
            ErrorBufferOverflow,
            ErrorInvalidHandle,
            ErrorAllocationFailed,
            ErrorI2cDeviceBusy,
            ErrorI2cNakError,
            ErrorI2cArbitrationError,
            ErrorI2cBusError,
            ErrorI2cBusBusy,
            ErrorI2cStopBitSet,
            ErrorStatusMonitorExist
        }

        /// <summary>
        /// Packed size is 16 bytes: the 4-byte frequency, three single bytes, seven one-byte bools
        /// and two reserved bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SpiConfig
        {
            public uint Frequency;
            public byte DataWidth;
            public SpiModes Mode;       // 0..3
            public byte XferMode;
            [MarshalAs(UnmanagedType.I1)] public bool IsMsbFirst;
            [MarshalAs(UnmanagedType.I1)] public bool IsMaster;
            [MarshalAs(UnmanagedType.I1)] public bool IsContinuous;
            [MarshalAs(UnmanagedType.I1)] public bool IsSelectPrecede;
            [MarshalAs(UnmanagedType.I1)] public bool CPHA;
            [MarshalAs(UnmanagedType.I1)] public bool CPOL;
            [MarshalAs(UnmanagedType.I1)] public bool IsLoopback;
            public byte reserved0;
            public byte reserved1;
        }

        /// <summary>
        /// The values are the mode numbers 0 to 3, stored in one byte.
        /// </summary>
        [Flags]
        public enum SpiModes : byte
        {
            Mode0 = 0,
            Mode1 = 1,
            Mode2 = 2,
            Mode3 = 3
        }

        /// <summary>
        /// Packed size is 12 bytes: the 4-byte baud rate followed by eight single bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct UartConfig
        {
            public uint BaudRate;
            public UartDataBits DataBits;
            public UartParity Parity;
            public UartStopBits StopBits;
            public FlowControlModes FlowControl;
            public byte RxFifoTrigger;
            public byte TxFifoTrigger;
            public byte reserved0;
            public byte reserved1;
        }

        /// <summary>
        /// The values are the literal bit counts, so casting Eight to byte gives 8.
        /// </summary>
        public enum UartDataBits : byte
        {
            Five = 5,
            Six = 6,
            Seven = 7,
            Eight = 8
        }

        public enum UartParity : byte
        {
            None = 0,
            Odd,
            Even,
            Mark,
            Space
        }

        /// <summary>
        /// These values are codes rather than counts: One is 0, OnePointFive is 1 and Two is 2.
        /// </summary>
        public enum UartStopBits : byte
        {
            One = 0,
            OnePointFive,
            Two
        }

        /// <summary>
        /// Four bytes in total; CyGetDeviceInfoVidPid takes this struct by value.
        /// </summary>
        public struct VidPid
        {
            public ushort vid;
            public ushort pid;
        }
    }
}

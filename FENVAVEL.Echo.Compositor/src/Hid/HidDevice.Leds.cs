using Mono.Unix.Native;
using System.Runtime.CompilerServices;

namespace FENVAVEL.Echo.Compositor.Hid
{
    public partial class HidDevice
    {
        /// <summary>
        /// Sets the lock lights of a keyboard. The HID output report of a keyboard is one byte
        /// whose bits are the KeyboardLed values; hidraw takes the report number (0: no numbered
        /// reports) before it.
        /// </summary>
        public unsafe void SetKeyboardLeds(KeyboardLed leds)
        {
            int handle = Syscall.open($"/dev/hidraw{_hidIndex}", OpenFlags.O_WRONLY | OpenFlags.O_NONBLOCK);
            if (handle < 0)
            {
                Log.Warn($"Can't open HID device {_hidIndex} to set keyboard LEDs: {Stdlib.GetLastError()}");
                return;
            }

            byte* report = stackalloc byte[] { 0, (byte)leds };
            if (Syscall.write(handle, report, 2) < 0)
            {
                Log.Warn($"Can't set keyboard LEDs of HID device {_hidIndex}: {Stdlib.GetLastError()}");
            }
            Syscall.close(handle);
        }

        /// <summary>
        /// The bits of value read as TTo; a smaller TTo takes the low bytes (little-endian).
        /// </summary>
        private static TTo ReinterpretCast<TFrom, TTo>(TFrom value) where TFrom : unmanaged where TTo : unmanaged
        {
            return Unsafe.As<TFrom, TTo>(ref value);
        }
    }
}

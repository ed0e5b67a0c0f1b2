/*
 * Reads and writes one two-byte EDID standard timing entry directly inside a caller's byte array,
 * starting at a given offset. The first byte holds the horizontal active width, and the second
 * byte packs the aspect ratio into its top two bits and the refresh rate into its low six bits.
 * VActive is not stored; it is worked out from HActive and AspectRatio. Every setter writes
 * straight into the shared array, so any other object holding the same array sees the change.
 */
using System;

namespace FENVAVEL.Edid
{
    [Serializable]
    public class EdidStandardTimingDescription
    {

        private byte[] _raw;
        private int _startAddress;

        public EdidStandardTimingDescription(ref byte[] buffer, int address)
        {
            // Only the array reference is kept, so later writes land in the caller's buffer.
            _raw = buffer;
            _startAddress = address;
        }

        /// <summary>
        /// A first byte of 0 or 1 counts as disabled.
        /// </summary>
        public bool Enable => _raw[_startAddress] > 1;

        public int HActive
        {
            get
            {
                // For example, a byte of 129 gives (129 + 31) * 8 = 1280 pixels; a byte of 1 gives
                // 256 even though Enable reports false.
                if (_raw[_startAddress] != 0) return (_raw[_startAddress] + 31) * 8;
                return 0;
            }
            set
            {
                // Widths from 256 to 2288 map onto bytes 1 to 255. The byte cast truncates, so
                // 1366 gives 170.75 - 31 = 139.75, stores 139 and reads back as 1360. Any other
                // width stores 0.
                if (value >= 256 && value <= 2288)
                {
                    _raw[_startAddress] = (byte)(value / 8f - 31);
                }
                else
                {
                    _raw[_startAddress] = 0;
                }

            }
        }

        public int VActive
        {
            get
            {
                // Integer division truncates, so a 1920 width at 16:9 gives 1080 and a 1366 width
                // at 16:9 gives 768.
                switch (AspectRatio)
                {
                    case EdidAspectRatio.AR_16x10:
                        return HActive * 10 / 16;
                    case EdidAspectRatio.AR_4x3:
                        return HActive * 3 / 4;
                    case EdidAspectRatio.AR_5x4:
                        return HActive * 4 / 5;
                    case EdidAspectRatio.AR_16x9:
                        return HActive * 9 / 16;
                }
                return 0;
            }
        }

        public EdidAspectRatio AspectRatio
        {
            get
            {
                // Bits 7 and 6 of the second byte select one of four ratios.
                bool bit1 = (_raw[_startAddress + 1] & 0x80) > 0;
                bool bit0 = (_raw[_startAddress + 1] & 0x40) > 0;
                if (!bit1 && !bit0) return EdidAspectRatio.AR_16x10;
                if (!bit1 && bit0) return EdidAspectRatio.AR_4x3;
                if (bit1 && !bit0) return EdidAspectRatio.AR_5x4;
                return EdidAspectRatio.AR_16x9;
            }
            set
            {
                bool bit0, bit1;
                if (value == EdidAspectRatio.AR_16x10)
                {
                    bit1 = false;
                    bit0 = false;
                }
                else if (value == EdidAspectRatio.AR_4x3)
                {
                    bit1 = false;
                    bit0 = true;
                }
                else if (value == EdidAspectRatio.AR_5x4)
                {
                    bit1 = true;
                    bit0 = false;
                }
                else
                {
                    bit1 = true;
                    bit0 = true;
                }

                // This clears only the ratio bits and keeps the six refresh-rate bits.
                _raw[_startAddress + 1] &= 0x3f;

                if (bit1) _raw[_startAddress + 1] |= 0x80;
                if (bit0) _raw[_startAddress + 1] |= 0x40;
            }
        }

        public int RefreshRate
        {
            get
            {
                // Six bits give a range of 60 to 123 Hz.
                return (_raw[_startAddress + 1] & 0x3f) + 60;
            }
            set
            {
                // Out-of-range values are silently ignored and leave the byte unchanged.
                if (value >= 60 && value <= 123)
                {
                    _raw[_startAddress + 1] &= 0xc0;
                    _raw[_startAddress + 1] |= (byte)((value - 60) & 0x3f);
                }
            }
        }

    }
}

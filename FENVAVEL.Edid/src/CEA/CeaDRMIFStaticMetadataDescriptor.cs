/*
 * Gives typed read and write access to the static metadata descriptor of a dynamic range and
 * mastering InfoFrame, stored inside a byte array shared with its caller. The base class keeps
 * only the array and a start offset. The Type1 subclass maps twelve 16-bit little-endian fields at
 * offsets 0 to 23 from that start. Getters decode the bytes on each call, and setters write back
 * into the same array, so every other view of that array sees the change at once. No bounds are
 * checked, so the start offset plus 23 must lie inside the array.
 */
using System;

namespace FENVAVEL.Edid.CEA
{
    [Serializable]
    public class CeaDRMIFStaticMetadataDescriptor
    {
        /// <summary>
        /// Holds the caller's array reference rather than a copy, so writes made through this
        /// object land directly in the caller's buffer.
        /// </summary>
        protected byte[] _raw;
        protected int _startAddress;
        public CeaDRMIFStaticMetadataDescriptor(ref byte[] buffer, int address)
        {
            _raw = buffer;
            _startAddress = address;
        }
    }

    [Serializable]
    public class CeaDRMIFStaticMetadataDescriptorType1 : CeaDRMIFStaticMetadataDescriptor
    {
        /// <summary>
        /// The two constants are reciprocals (1 / 0.00002 = 50000). Getters multiply the raw count
        /// by the unit, and setters multiply the value by DP_One to get back to a count.
        /// </summary>
        public const float DisplayPrimariesUnit = 0.00002f;
        public const int DP_One = 50000; //0.00002
        public CeaDRMIFStaticMetadataDescriptorType1(ref byte[] buffer, int address) : base(ref buffer, address)
        { }

        //Display Primaries X (R)
        public float DisplayPrimmariesX_R
        {
            get {
                // The low byte is at the lower offset. For example, bytes 0x10 and 0x27 give
                // 0x2710 = 10000, and 10000 × 0.00002 = 0.2.
                return (_raw[_startAddress] + ((_raw[_startAddress + 1] << 8))) * DisplayPrimariesUnit;
            }
            set {
                // The cast truncates toward zero. Only values from 0 to 1.3107 (65535 × 0.00002)
                // fit in the 16-bit field; for example, 0.2 becomes 10000, which is stored as 0x10
                // then 0x27.
                ushort DP = (ushort)(DP_One * value);
                _raw[_startAddress] = (byte)(DP & 0xff);
                _raw[_startAddress + 1] = (byte)((DP >> 8) & 0xff);
            }
        }

        //Display Primaries Y (R)
        public float DisplayPrimmariesY_R
        {
            get
            {
                return (_raw[_startAddress + 2] + ((_raw[_startAddress + 3] << 8))) * DisplayPrimariesUnit;
            }
            set
            {
                ushort DP = (ushort)(DP_One * value);
                _raw[_startAddress + 2] = (byte)(DP & 0xff);
                _raw[_startAddress + 3] = (byte)((DP >> 8) & 0xff);
            }
        }

        //Display Primaries X (G)
        public float DisplayPrimmariesX_G
        {
            get
            {
                return (_raw[_startAddress + 4] + ((_raw[_startAddress + 5] << 8))) * DisplayPrimariesUnit;
            }
            set
            {
                ushort DP = (ushort)(DP_One * value);
                _raw[_startAddress + 4] = (byte)(DP & 0xff);
                _raw[_startAddress + 5] = (byte)((DP >> 8) & 0xff);
            }
        }

        //Display Primaries Y (G)
        public float DisplayPrimmariesY_G
        {
            get
            {
                return (_raw[_startAddress + 6] + ((_raw[_startAddress + 7] << 8))) * DisplayPrimariesUnit;
            }
            set
            {
                ushort DP = (ushort)(DP_One * value);
                _raw[_startAddress + 6] = (byte)(DP & 0xff);
                _raw[_startAddress + 7] = (byte)((DP >> 8) & 0xff);
            }
        }

        //Display Primaries X (B)
        public float DisplayPrimmariesX_B
        {
            get
            {
                return (_raw[_startAddress + 8] + ((_raw[_startAddress + 9] << 8))) * DisplayPrimariesUnit;
            }
            set
            {
                ushort DP = (ushort)(DP_One * value);
                _raw[_startAddress + 8] = (byte)(DP & 0xff);
                _raw[_startAddress + 9] = (byte)((DP >> 8) & 0xff);
            }
        }

        //Display Primaries Y (B)
        public float DisplayPrimmariesY_B
        {
            get
            {
                return (_raw[_startAddress + 10] + ((_raw[_startAddress + 11] << 8))) * DisplayPrimariesUnit;
            }
            set
            {
                ushort DP = (ushort)(DP_One * value);
                _raw[_startAddress + 10] = (byte)(DP & 0xff);
                _raw[_startAddress + 11] = (byte)((DP >> 8) & 0xff);
            }
        }

        //Display Primaries X (W)
        public float DisplayPrimmariesX_W
        {
            get
            {
                return (_raw[_startAddress + 12] + ((_raw[_startAddress + 13] << 8))) * DisplayPrimariesUnit;
            }
            set
            {
                ushort DP = (ushort)(DP_One * value);
                _raw[_startAddress + 12] = (byte)(DP & 0xff);
                _raw[_startAddress + 13] = (byte)((DP >> 8) & 0xff);
            }
        }

        //Display Primaries Y (W)
        public float DisplayPrimmariesY_W
        {
            get
            {
                return (_raw[_startAddress + 14] + ((_raw[_startAddress + 15] << 8))) * DisplayPrimariesUnit;
            }
            set
            {
                ushort DP = (ushort)(DP_One * value);
                _raw[_startAddress + 14] = (byte)(DP & 0xff);
                _raw[_startAddress + 15] = (byte)((DP >> 8) & 0xff);
            }
        }

        //Desired Content Max Luminance Data (MDL)
        public ushort MaxDisplayMasteringLum
        {
            get
            {
                // Stored as a plain 16-bit count with no scaling, unlike the chromaticity fields
                // above.
                return (ushort)(_raw[_startAddress + 16] + ((_raw[_startAddress + 17] << 8)));
            }
            set
            {
                _raw[_startAddress + 16] = (byte)(value & 0xff);
                _raw[_startAddress + 17] = (byte)((value >> 8) & 0xff);
            }
        }

        //Desired Content Min Luminance Data (MMDL)
        public float MinDisplayMasteringLum
        {
            get
            {
                byte l = _raw[_startAddress + 18];
                byte h = _raw[_startAddress + 19];
                // The raw count is in units of 0.0001. For example, bytes 0x88 and 0x13 give 5000,
                // which reads back as 0.5.
                return (l + (h << 8)) / 10000f;
            }
            set
            {
                // Multiplies by 10000 and truncates, so only values from 0 to 6.5535 fit the
                // 16-bit field; for example, 0.5 is stored as 5000.
                ushort DMML = (ushort)(10000 * value);

                _raw[_startAddress + 18] = (byte)(DMML & 0xff);
                _raw[_startAddress + 19] = (byte)((DMML >> 8) & 0xff);
            }
        }

        //Max Content Light Level
        public ushort MaxContentLightLevel
        {
            get
            {
                // A raw 16-bit little-endian count, read and written without scaling, like
                // MaxFrameAvgLightLevel below.
                return (ushort)(_raw[_startAddress + 20] + ((_raw[_startAddress + 21] << 8)));
            }
            set
            {
                _raw[_startAddress + 20] = (byte)(value & 0xff);
                _raw[_startAddress + 21] = (byte)((value >> 8) & 0xff);
            }
        }

        //Max Frame-average Light Level
        public ushort MaxFrameAvgLightLevel
        {
            get
            {
                return (ushort)(_raw[_startAddress + 22] + ((_raw[_startAddress + 23] << 8)));
            }
            set
            {
                _raw[_startAddress + 22] = (byte)(value & 0xff);
                _raw[_startAddress + 23] = (byte)((value >> 8) & 0xff);
            }
        }

    }

}

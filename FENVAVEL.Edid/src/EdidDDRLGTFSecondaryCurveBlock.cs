namespace FENVAVEL.Edid
{
    using System;
    [Serializable]
    public class EdidDDRLGTFSecondaryCurveBlock : EdidDDRLAdditionalVideoTimingSupport
    {
        public EdidDDRLGTFSecondaryCurveBlock(ref byte[] buffer, int address, EdidVersionRevision version = EdidVersionRevision.Version_1_3) : base(ref buffer, address, version) { }


        /// <summary>
        /// this block is used for GTF Secondary curve formula support.
        /// </summary>
        public bool IsSupported
        {
            // This reads as supported only when byte 0 is 0x02 and the version is 1.2 or later.
            // The setter ignores the version.
            get { return _raw[_startAddress] == 0x02 && _edidVersion >= EdidVersionRevision.Version_1_2; }
            set
            {
                if (value)
                {
                    _raw[_startAddress] = 0x02;
                }
                else
                {
                    _raw[_startAddress] = 0xFF;
                }
            }
        }
        /// <summary>
        /// The minimum vertical rate in Hz at which GTF C curve is not considered necessary to guarantee monitor 
        /// timing capability.The value is in the 2Hz step
        /// </summary>
        public byte StartBreakFrequency
        {
            get
            {
                // Byte 2 is stored in 2 Hz units. Odd values lose their low bit when written: 61
                // is stored as 30 and reads back as 60.
                return (byte)(_raw[_startAddress + 2] * 2);
            }
            set
            {
                _raw[_startAddress + 2] = (byte)(value / 2);
            }
        }

        /// <summary>
        /// half of the GTF C' value with  a range 0-127.5.The value is in 0.5 step
        /// </summary>
        public byte C
        {
            get
            {
                // The stored byte holds twice the value, and integer division drops the half step.
                // For example, 81 reads as 40.
                return (byte)(_raw[_startAddress + 3] / 2);
            }
            set
            {
                // Writes twice the value, so half steps cannot be set through this property.
                _raw[_startAddress + 3] = (byte)(value * 2);
            }
        }
        /// <summary>
        /// 256 times GTF M' value in the range 0-65535 (M'=1024/256=4)
        /// </summary>
        public ushort M
        {
            get
            {
                // The value is little-endian, with byte 4 low and byte 5 high. For example, 0x00
                // then 0x04 gives 1024.
                return (ushort)(_raw[_startAddress + 4] + (_raw[_startAddress + 5] << 8));
            }
            set
            {
                _raw[_startAddress + 4] = (byte)(value & 0xFF);
                _raw[_startAddress + 5] = (byte)((value >> 8) & 0xFF);
            }
        }
        /// <summary>
        /// GTF K' value, multipled by 128 and with a range of 0-255.
        /// </summary>
        public byte K
        {
            get
            {
                return _raw[_startAddress + 6];
            }
            set
            {
                _raw[_startAddress + 6] = value;
            }
        }
        /// <summary>
        /// half of the GTF J factor (0-127.5).The value is in 0.5 step
        /// </summary>
        public byte J
        {
            get
            {
                // Integer division drops the half step here, as it does for C.
                return (byte)(_raw[_startAddress + 7] / 2);
            }
            set
            {
                _raw[_startAddress + 7] = (byte)(value * 2);
            }
        }
    }
}

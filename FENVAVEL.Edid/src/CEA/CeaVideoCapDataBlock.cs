/*
 * Reads and writes a video capability block in a shared EDID buffer, where every capability is a
 * bit field of the byte at offset 2. Each setter clears its field with a mask and then ORs in the
 * new value, leaving the other bits of that byte as they were.
 */
using System;

namespace FENVAVEL.Edid.CEA
{
    /// <summary>
    /// _ref CEA-861-F_2013: p23, table 17
    /// </summary>
    [Serializable()]
    public class CeaVideoCapDataBlock : CeaExtendedDataBlock
    {
        public CeaVideoCapDataBlock(ref byte[] buffer, int address)
            : base(ref buffer, address)
        { }

        public bool IsVideoCapBlock
        {
            get { return ((this.TagCode == CeaDBTagCode.UseExtendedTag) && (this.ExtendedTagCode == CeaExtendedTagCode.VideoCapability)); }
            set
            {
                if (value)
                {
                    this.TagCode = CeaDBTagCode.UseExtendedTag;
                    this.ExtendedTagCode = CeaExtendedTagCode.VideoCapability;
                    // Marking the block also fixes its size at 2, the only size IsValidate
                    // accepts.
                    this.DataSizeInBytes = 2;
                }
            }
        }

        public override bool IsValidate
        {
            get { return (IsVideoCapBlock && DataSizeInBytes == 2); }
        }

        public VideoOverUnderScan S_CE
        {
            // Bits 0 and 1 hold the CE scan behaviour.
            get { return (VideoOverUnderScan)(this._raw[_startAddress + 2] & 0x3); }
            set
            {
                _raw[_startAddress + 2] &= 0xFC;
                // The value is ORed in without shifting, so it must fit within the field's bits or
                // it changes neighbouring fields.
                _raw[_startAddress + 2] |= (byte)value;
            }
        }

        public ITVideoOverUnderScan S_IT
        {
            // Bits 2 and 3 are returned unshifted, so ITVideoOverUnderScan values must lie on
            // those bits; the same holds for bits 4 and 5 in S_PT.
            get { return (ITVideoOverUnderScan)(this._raw[_startAddress + 2] & 0xC); }
            set
            {
                _raw[_startAddress + 2] &= 0xF3;
                _raw[_startAddress + 2] |= (byte)value;
            }
        }

        public PTVideoOverUnderscan S_PT
        {
            get { return (PTVideoOverUnderscan)(this._raw[_startAddress + 2] & 0x30); }
            set
            {
                _raw[_startAddress + 2] &= 0xCF;
                _raw[_startAddress + 2] |= (byte)value;
            }
        }

        /// <summary>
        /// QS: quantization range selectable for sending RGB
        /// </summary>
        public bool QS_RGB
        {
            // Bit 6 is QS and bit 7 is QY; each flag is set with OR and cleared with an AND mask.
            get { return (this._raw[_startAddress + 2] & 0x40) > 0; }
            set
            {
                if (value)
                {
                    _raw[_startAddress + 2] |= 0x40;
                }
                else
                {
                    _raw[_startAddress + 2] &= 0xBF;
                }
            }
        }

        /// <summary>
        /// QY: quantization range selectable for sending YCC
        /// </summary>
        public bool QY_YCC
        {
            get { return (this._raw[_startAddress + 2] & 0x80) > 0; }
            set
            {
                if (value)
                {
                    _raw[_startAddress + 2] |= 0x80;
                }
                else
                {
                    _raw[_startAddress + 2] &= 0x7F;
                }
            }
        }
    }
}

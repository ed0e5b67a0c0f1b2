/*
 * Checks and marks an MPEG source InfoFrame header (MPEG source type, version 1, length 10). It
 * also exposes two fields of byte +7: the field-repeat flag in bit 4 and the frame type in bits 1
 * to 0.
 */
using System;

namespace FENVAVEL.Edid.CEA
{
    [Serializable]
    public class CeaInfoFrameMpegSource : CeaInfoFrame
    {
        public const byte MpegSourceLength = 0x0a;

        public CeaInfoFrameMpegSource(ref byte[] buffer, int address) : base(ref buffer, address)
        {
        }

        public bool IsMpegSourceInfoFrame {
            get { return InfoFrameType == CeaInfoFrameType.MPEGSource && Version == CeaInfoFrameVersion.Version1 && Length == MpegSourceLength; }
            set
            {
                if(value)
                {
                    InfoFrameType = CeaInfoFrameType.MPEGSource;
                    Version = CeaInfoFrameVersion.Version1;
                    Length = MpegSourceLength;
                }
            }
        }

        public bool IsFieldRepeated { 
            get { return (_raw[_startAddress + 7] & 0b0001_0000) > 0; }
            set
            {
                if (value)
                    _raw[_startAddress + 7] |= 0b0001_0000;
                else
                    _raw[_startAddress + 7] &= 0b1110_1111;
            }
        }

        public MpegFrameType MpegFrame { 
            get { return (MpegFrameType)(_raw[_startAddress + 7] & 0b0000_0011); }
            set
            {
                _raw[_startAddress + 7] &= 0b1111_1100;
                // Masking the value to two bits keeps it from touching the field-repeat flag or
                // the other bits of byte +7.
                _raw[_startAddress + 7] |= (byte)((byte)value & 0b0000_0011);
            }
        }
    }
}

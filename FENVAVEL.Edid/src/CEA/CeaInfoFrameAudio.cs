/*
 * Checks and marks an audio InfoFrame header (audio type, version 1, length 10) and exposes a
 * 32-bit value stored little-endian at bytes +3 to +6.
 */
using System;
using System.Text;

namespace FENVAVEL.Edid.CEA
{
    [Serializable]
    public class CeaInfoFrameAudio : CeaInfoFrame
    {
        public CeaInfoFrameAudio(ref byte[] buffer, int address) : base(ref buffer, address)
        {
        }

        /// <summary>
        /// An instance field rather than a constant, so changing it on an object changes both what
        /// IsAudionInfoFrame accepts and what it writes.
        /// </summary>
        public byte AudioInfoFrameLength = 0x0a;


        public bool IsAudionInfoFrame
        {
            get { return InfoFrameType == CeaInfoFrameType.Audio && Length == AudioInfoFrameLength && Version == CeaInfoFrameVersion.Version1; }
            set {
                if(value)
                {
                    InfoFrameType = CeaInfoFrameType.Audio;
                    Length = AudioInfoFrameLength;
                    Version = CeaInfoFrameVersion.Version1;
                }
            }
        }

        public UInt32 MpegBitRateInHz { 
            // Assembled low byte first from +3 to +6. The setter copies BitConverter bytes, which
            // follow the machine's byte order, so the two agree on little-endian hosts.
            get { return _raw[_startAddress + 3] + ((UInt32)_raw[_startAddress + 4] << 8) + ((UInt32)_raw[_startAddress + 5] <<16) + ((UInt32)_raw[_startAddress + 6] << 24); }
            set { Array.Copy(BitConverter.GetBytes(value), 0, _raw, _startAddress + 3, 4); }
        }

    }

}

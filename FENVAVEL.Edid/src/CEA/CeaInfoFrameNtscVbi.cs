using System;

namespace FENVAVEL.Edid.CEA
{
    /// <summary>
    /// _ref CEA-861-F_2013: p28, table 22
    /// </summary>
    [Serializable()]
    public class CeaInfoFrameNtscVbi : CeaInfoFrame
    {
        /// <summary>
        /// constructor with all states clared
        /// </summary>
        /// <param name="buffer">raw data</param>
        /// <param name="address">dataBlock start address in the Edid</param>
        public CeaInfoFrameNtscVbi(ref byte[] buffer, int address)
            : base(ref buffer, address)
        {
        }

        /// <summary>
        /// is NTSC VBI InfoFrame
        /// </summary>
        public bool IsNtscVbiInfoFrame
        {
            // Both type and version must match, so a type byte with any other version is not
            // treated as an NTSC VBI frame.
            get { return (InfoFrameType == CeaInfoFrameType.NTSCVBI && Version == CeaInfoFrameVersion.Version1); }
            set 
            {
                InfoFrameType = CeaInfoFrameType.NTSCVBI;
                Version = CeaInfoFrameVersion.Version1;
            }
        }

        public Byte[] Payload
        {
            get
            {
                // The payload starts 3 bytes after the start address and runs for Length bytes, so
                // a frame with Length 0 yields an empty array.
                byte[] result = new byte[Length];
                Array.Copy(this._raw, (_startAddress + 3), result, 0, Length);
                return result;
            }
            set
            {
                // The length byte is written first, so the copy below uses the new length; arrays
                // longer than 255 bytes wrap when cast to byte.
                this.Length = (byte)value.Length;
                Array.Copy(value, 0, this._raw, (_startAddress + 3), Length);
            }
        }
    }
}

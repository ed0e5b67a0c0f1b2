/*
 * Reads and writes a vendor-specific video data block in a shared EDID buffer: tag byte, extended
 * tag byte, a three-byte IEEE OUI at offsets 2 to 4, and a payload from offset 5. As in the
 * vendor-specific data block, setting IEEEOUI resets the size, here to 4, so the OUI must be
 * written before Payload.
 */
using System;

namespace FENVAVEL.Edid.CEA
{
    [Serializable()]
    public class CeaVendorSpecificVideoDataBlock : CeaExtendedDataBlock
    {
        #region Constructors (1)

        public CeaVendorSpecificVideoDataBlock(ref byte[] buffer, int address)
            : base(ref buffer, address)
        { }

        #endregion Constructors

        #region Properties (3)

        public override bool IsValidate
        {
            // The size must be at least 4 and strictly below 27, so a size of exactly 27 fails.
            get { return this.IsVenderSpecificVideoBlock && DataSizeInBytes >= Min_Bytes_VSVDB && DataSizeInBytes < Max_Bytes_VSVDB; }
        }

        /// <summary>
        /// Minimum and maximum allowed bytes of a VSVDB
        /// _ref: CEA_861.F_2013-11,
        /// 7.5.12  INVALID VSVDB DETECTION
        /// </summary>
        public const Int32 Max_Bytes_VSVDB = 27; //29->27 for hdmi13c 8.3.3.2
        public const Int32 Min_Bytes_VSVDB = 4;

        /// <summary>
        /// _ref CEA-861.F 2013: p26
        /// </summary>
        public bool IsVenderSpecificVideoBlock
        {
            get { return ((this.TagCode == CeaDBTagCode.UseExtendedTag) && (this.ExtendedTagCode == CeaExtendedTagCode.VendorSpecificVideo)); }
            set { if (value) { this.TagCode = CeaDBTagCode.UseExtendedTag; this.ExtendedTagCode = CeaExtendedTagCode.VendorSpecificVideo; } }
        }

        /// <summary>
        /// _ref CEA-861-F 2013: p26
        /// </summary>
        public int IEEEOUI
        {
            get
            {
                if (IsVenderSpecificVideoBlock)
                {
                    // The OUI is read most significant byte first: bytes 0x12, 0x34 and 0x56 at
                    // offsets 2, 3 and 4 give 0x123456, the reverse of the byte order in
                    // CeaVendorSpecificDataBlock.
                    return (_raw[_startAddress + 4] + (_raw[_startAddress + 3] << 8) + (_raw[_startAddress + 2] << 16));
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                // Written unconditionally, including zero or negative values; only the low 24 bits
                // are kept.
                _raw[_startAddress + 2] = (byte)((value >> 16) & 0xFF);
                _raw[_startAddress + 3] = (byte)((value >> 8) & 0xFF);
                _raw[_startAddress + 4] = (byte)(value & 0xFF);
                this.DataSizeInBytes = 4;
            }
        }

        /// <summary>
        /// _ref CEA-861.F 2013: p26, table 20
        /// </summary>
        public Byte[] Payload
        {
            get
            {
                // Null unless the size exceeds 4.
                if (DataSizeInBytes > 4)
                {
                    Byte[] bytes = new byte[DataSizeInBytes - 4];
                    Array.Copy(this._raw, _startAddress + 5, bytes, 0, DataSizeInBytes - 4);
                    return bytes;
                }
                else { return null; }
            }
            set
            {
                if (value != null && value.Length > 0)
                {
                    Array.Copy(value, 0, this._raw, _startAddress + 5, value.Length);
                    // Size becomes payload length plus 4; null or empty arrays leave the block
                    // untouched.
                    DataSizeInBytes = (byte)(value.Length + 4);
                }
            }
        }

        #endregion Properties


    }
}

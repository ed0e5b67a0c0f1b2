/*
 * Reads and writes a vendor-specific data block in a shared EDID buffer: the tag byte, a
 * three-byte IEEE OUI after it, and a payload after the OUI. Setting IEEEOUI resets the size to 3,
 * so it must be set before Payload, whose setter makes the size the payload length plus 3.
 */
using System;

namespace FENVAVEL.Edid.CEA
{
    [Serializable()]
    //<summary>
    //This class define CEA NO.1 DataBlock: 0x03 = Vendor-Specific Data Block (VSDB)
    //_ref: CEA-861-D: p82, MONITOR HDMI VENDOR-SPECIFIC DATA BLOCK
    //</summary>
    public class CeaVendorSpecificDataBlock : CeaDataBlock
    {
        #region Constructors (1)

        public CeaVendorSpecificDataBlock(ref byte[] buffer, int address)
            : base(ref buffer, address)
        { }

        #endregion Constructors

        #region Properties (3)

        public bool IsVenderSpecificDataBlock
        {
            get { return this.TagCode == CeaDBTagCode.VendorSpecific; }
            set { if (value) { this.TagCode = CeaDBTagCode.VendorSpecific; } }
        }

        ///<summary>
        ///IsValidate
        ///</summary>
        public override bool IsValidate
        {
            // At least the three OUI bytes must be present.
            get { return (IsVenderSpecificDataBlock && DataSizeInBytes >= 3); }
        }

        public int IEEEOUI
        {
            get
            {
                int ieeeOUI = 0;
                // Returns 0 when the tag is not vendor-specific, without reading the OUI bytes.
                if (IsVenderSpecificDataBlock)
                {
                    // The OUI is stored least significant byte first: bytes 1,2,3 hold bits 7..0,
                    // 15..8 and 23..16, e.g. bytes 03 0C 00 give 0x000C03; the setter writes the same order.
                    ieeeOUI = _raw[_startAddress + 1];
                    ieeeOUI += _raw[_startAddress + 2] << 8;
                    ieeeOUI += _raw[_startAddress + 3] << 16;
                }
                return ieeeOUI;
            }
            set
            {
                // Zero or negative values are ignored and nothing is written.
                if (value > 0)
                {
                    _raw[_startAddress + 1] = (byte)(value & 0xFF);
                    _raw[_startAddress + 2] = (byte)((value >> 8) & 0xFF);
                    _raw[_startAddress + 3] = (byte)((value >> 16) & 0xFF);
                    // Any earlier payload is dropped from the size.
                    this.DataSizeInBytes = 3;
                }
            }
        }

        public Byte[] Payload
        {
            get
            {
                // Null when the block holds no more than the OUI.
                if (DataSizeInBytes > 3)
                {
                    Byte[] bytes = new Byte[DataSizeInBytes - 3];
                    Array.Copy(this._raw, _startAddress + 4, bytes, 0, DataSizeInBytes - 3);
                    return bytes;
                }
                else
                { return null; }
            }
            set
            {
                // Null or empty arrays are ignored; the length plus 3 is cast to byte, keeping
                // only its low 8 bits.
                if (value != null && value.Length > 0)
                {
                    Array.Copy(value, 0, this._raw, _startAddress + 4, value.Length);
                    DataSizeInBytes = (byte)(value.Length + 3);
                }
            }
        }

        #endregion Properties
    }
}

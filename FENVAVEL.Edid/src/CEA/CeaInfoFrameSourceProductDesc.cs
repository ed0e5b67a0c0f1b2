using System;
using System.Text;

namespace FENVAVEL.Edid.CEA
{
    /// <summary>
    /// _ref CEA-861-F_2013: p28, table 23
    /// </summary>
    [Serializable()]
    public class CeaInfoFrameSourceProductDesc : CeaInfoFrame
    {
        /// <summary>
        /// length of SPD Infoframe is 25
        /// </summary>
        public const Byte SPD_LENGTH = 25;// length of SPD Infoframe is 25
        private const byte VendorNameLength = 8;// ascii code of vendor's name: 8
        /// <summary>
        /// product description length
        /// </summary>
        public const byte ProductDescLength = 16;

        /// <summary>
        /// constructor with all states clared
        /// </summary>
        /// <param name="buffer">raw data</param>
        /// <param name="address">dataBlock start address in the Edid</param>
        public CeaInfoFrameSourceProductDesc(ref byte[] buffer, int address)
            : base(ref buffer, address)
        {
        }

        /// <summary>
        /// is SourceProductDescription InfoFrame
        /// </summary>
        public bool IsSourceProductDescInfoFrame
        {
            // The type, length and version must all match.
            get { return ((this.InfoFrameType == CeaInfoFrameType.SourceProductDesc && this.Length == SPD_LENGTH) && this.Version == CeaInfoFrameVersion.Version1); }
            set
            {
                // Setting false leaves the type, length and version bytes unchanged.
                if (value)
                {
                    this.InfoFrameType = CeaInfoFrameType.SourceProductDesc;
                    this.Length = SPD_LENGTH;
                    this.Version = CeaInfoFrameVersion.Version1;
                }
            }
        }

        public string VendorName
        {
            get
            {
                // The vendor name is a fixed 8-byte ASCII field at offset 3, so the returned
                // string keeps any padding bytes.
                byte[] vBytes = new byte[VendorNameLength];
                Array.Copy(_raw, _startAddress + 3, vBytes, 0, VendorNameLength);
                return Encoding.ASCII.GetString(vBytes);
            }
            set
            {
                // Exactly 8 bytes are copied; shorter values are padded with zero bytes and
                // longer values are cut to 8.
                Array.Copy(Encoding.ASCII.GetBytes(value.PadRight(VendorNameLength, '\0')), 0, _raw, _startAddress + 3, VendorNameLength);
            }
        }

        public string ProductDescription
        {
            get
            {
                byte[] pBytes = new byte[ProductDescLength];
                // The product description follows the vendor name at offset 11 (3 + 8) and is 16
                // bytes long.
                Array.Copy(_raw, _startAddress + 11, pBytes, 0, ProductDescLength);
                return Encoding.ASCII.GetString(pBytes);
            }
            set
            {
                // As with the vendor name, shorter values are padded to 16 bytes; extra
                // characters are dropped.
                Array.Copy(Encoding.ASCII.GetBytes(value.PadRight(ProductDescLength, '\0')), 0, _raw, _startAddress + 11, ProductDescLength);
            }
        }

        public SourceInfo SourceProductType
        {
            // The source type byte sits at offset 27, right after the description (11 + 16).
            get { return (SourceInfo)this._raw[_startAddress + 27]; }
            set { _raw[_startAddress + 27] = (byte)value; }
        }


    }
}

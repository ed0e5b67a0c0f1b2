/*
 * Reads and writes a YCbCr 4:2:0 capability map block in a shared EDID buffer. It holds a bitmap
 * starting at offset 2 in which each set bit marks, by zero-based position, a descriptor of the
 * video data block. A size of 1, with no bitmap bytes, is read as all descriptors supporting
 * 4:2:0.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Edid.CEA
{
    /// <summary>
    /// _ref CEA_861-F_2013: p25, table 19
    /// </summary>
    [Serializable()]
    public class CeaYCC420CapMapDataBlock : CeaExtendedDataBlock
    {
        #region Constructors (1)

        public CeaYCC420CapMapDataBlock(ref byte[] buffer, int address)
            : base(ref buffer, address)
        { }

        #endregion Constructors

        #region Properties (4)

        public override bool IsValidate
        {
            // Requires at least one bitmap byte, so the all-descriptors form with size 1 fails
            // this check.
            get { return this.IsYCC420CapMapBlock && DataSizeInBytes > 1; }
        }

        public bool IsYCC420CapMapBlock
        {
            get { return ((this.TagCode == CeaDBTagCode.UseExtendedTag) && (this.ExtendedTagCode == CeaExtendedTagCode.YCC420CapabilityMap)); }
            set { if (value) { this.TagCode = CeaDBTagCode.UseExtendedTag; this.ExtendedTagCode = CeaExtendedTagCode.YCC420CapabilityMap; } }
        }

        public bool IsAllSVDSupportYcc420Sampling
        {
            get { return this.DataSizeInBytes == 1 && IsYCC420CapMapBlock; }
            set
            {
                // False is ignored; true sets the tags and drops any bitmap by cutting the size to
                // 1.
                if (value)
                {
                    IsYCC420CapMapBlock = value;
                    this.DataSizeInBytes = 1;
                }
            }
        }

        public List<int> PosInSVDListOfVDBSupportYCC420
        {
            get
            {
                List<int> posSVDList = new List<int>();
                for (int i = 0; i < this.DataSizeInBytes - 1; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        if ((this._raw[_startAddress + i + 2] & (1 << j)) > 0)
                        {
                            // Bit j of bitmap byte i is position i*8+j, e.g. 0x05 in the first
                            // byte gives 0 and 2, and 0x01 in the second gives 8.
                            posSVDList.Add(i * 8 + j);
                        }
                    }
                }
                return posSVDList;
            }
            set
            {
                IsYCC420CapMapBlock = true;
                // Sized from the largest position, e.g. max 9 gives size 3 and two bitmap bytes;
                // an empty list makes Max throw InvalidOperationException.
                DataSizeInBytes = (byte)(2 + value.Max() / 8);
                for (int k = 0; k <= value.Max() / 8; k++)
                    this._raw[_startAddress + 2 + k] = 0;
                foreach (int posInSvds in value)
                {
                    int i = posInSvds / 8;
                    int j = posInSvds % 8;
                    // Bits are only set here; the bitmap bytes were zeroed above.
                    this._raw[_startAddress + 2 + i] |= (byte)(1 << j);
                }
            }
        }

        #endregion Properties
    }
}

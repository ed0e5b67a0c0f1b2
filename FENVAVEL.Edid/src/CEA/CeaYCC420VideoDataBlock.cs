/*
 * Reads and writes a YCbCr 4:2:0 video data block in a shared EDID buffer: after the tag and
 * extended tag bytes, each byte is a short video descriptor decoded through
 * CeaShortVideoDescriptor. Unlike the main video data block, the list is rebuilt from the buffer
 * on every read.
 */
using System;
using System.Collections.Generic;

namespace FENVAVEL.Edid.CEA
{
    /// <summary>
    /// _ref CEA-861-F 2013: p25, Table 18
    /// </summary>
    [Serializable()]
    public class CeaYCC420VideoDataBlock : CeaExtendedDataBlock
    {
        #region Constructors (1)

        public CeaYCC420VideoDataBlock(ref byte[] buffer, int address)
            : base(ref buffer, address)
        { }

        #endregion Constructors

        #region Properties (4)

        public override bool IsValidate
        {
            get { return this.IsYCC420VideoDataBlock && DataSizeInBytes > 0; }
        }

        public bool IsYCC420VideoDataBlock
        {
            get { return ((this.TagCode == CeaDBTagCode.UseExtendedTag) && (this.ExtendedTagCode == CeaExtendedTagCode.YCC420Video)); }
            set { if (value) { this.TagCode = CeaDBTagCode.UseExtendedTag; this.ExtendedTagCode = CeaExtendedTagCode.YCC420Video; } }
        }

        public int NumShortVideoDescriptor
        {
            // One size unit belongs to the extended tag byte, so the descriptor count is the size
            // minus 1.
            get { return (this.DataSizeInBytes - 1); }
        }

        public List<CeaVicNativePair> SVDsSupportYCC420
        {
            get
            {
                List<CeaVicNativePair> slist = new List<CeaVicNativePair>();
                for (int i = 1; i <= NumShortVideoDescriptor; i++)
                {
                    // Descriptor i is at block start plus i plus 1, so the first is at offset 2.
                    CeaShortVideoDescriptor svd = new CeaShortVideoDescriptor(ref _raw, _startAddress + i + 1);
                    slist.Add(svd.Vic_Native);
                }
                return slist;
            }
            set
            {
                // Null, empty or over-128 lists are ignored; pairs are not checked, so an invalid
                // native pair is written as 0 by the descriptor setter.
                if (value == null || value.Count == 0 || value.Count > 128) return;
                this.DataSizeInBytes = (byte)(value.Count + 1);
                // Starts one byte early and is incremented before each write, matching the
                // getter's offsets.
                CeaShortVideoDescriptor svd4Input = new CeaShortVideoDescriptor(ref _raw, _startAddress + 1);
                foreach (CeaVicNativePair vp in value)
                {
                    svd4Input.Address++;
                    svd4Input.Vic_Native = vp;
                }
            }
        }

        #endregion Properties
    }
}

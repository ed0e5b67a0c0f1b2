/*
 * Wraps an extended-tag data block in a shared EDID buffer and identifies it as a speaker location
 * block; validity needs both tags to match and a nonzero size.
 */
using System;

namespace FENVAVEL.Edid.CEA
{
    [Serializable()]
    public class CeaSpeakerLocationDataBlock : CeaExtendedDataBlock
    {
        #region Constructors (1)

        public CeaSpeakerLocationDataBlock(ref byte[] buffer, int address)
            : base(ref buffer, address)
        { }

        #endregion Constructors

        #region Properties (2)

        public override bool IsValidate
        {
            get { return this.IsSpeakerLocationBlock && DataSizeInBytes > 0; }
        }

        public bool IsSpeakerLocationBlock
        {
            get { return ((this.TagCode == CeaDBTagCode.UseExtendedTag) && (this.ExtendedTagCode == CeaExtendedTagCode.SpeakerLocation)); }
            // Setting false is ignored, so the tags stay as they were.
            set { if (value) { this.TagCode = CeaDBTagCode.UseExtendedTag; this.ExtendedTagCode = CeaExtendedTagCode.SpeakerLocation; } }
        }

        #endregion Properties
    }
}

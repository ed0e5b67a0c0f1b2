/*
 * Wraps an extended-tag data block in a shared EDID buffer and identifies it as a VESA video
 * timing block extension by its tag pair.
 */
using System;

namespace FENVAVEL.Edid.CEA
{
    [Serializable()]
    /// <summary>
    /// _ref CEA-805-2007: p3.11.1.12
    /// </summary>
    public class CeaVesaVideoTimingBlockExtension : CeaExtendedDataBlock
    {
        #region Constructors (1)

        public CeaVesaVideoTimingBlockExtension(ref byte[] buffer, int address)
            : base(ref buffer, address)
        { }

        #endregion Constructors

        #region Properties (2)

        public override bool IsValidate
        {
            // Valid when the tag pair matches and the size is nonzero; the timing data itself is
            // not read.
            get { return this.IsVesaVideoTimingBlockExtension && DataSizeInBytes > 0; }
        }

        public bool IsVesaVideoTimingBlockExtension
        {
            get { return ((this.TagCode == CeaDBTagCode.UseExtendedTag) && (this.ExtendedTagCode == CeaExtendedTagCode.VesaVideoTimingBlockExtension)); }
            // Setting true writes both tags; setting false does nothing.
            set { if (value) { this.TagCode = CeaDBTagCode.UseExtendedTag; this.ExtendedTagCode = CeaExtendedTagCode.VesaVideoTimingBlockExtension; } }
        }

        #endregion Properties
    }
}

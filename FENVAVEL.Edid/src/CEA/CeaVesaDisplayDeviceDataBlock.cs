/*
 * Wraps an extended-tag data block in a shared EDID buffer and identifies it as a VESA display
 * device block; with no IsValidate override, validation comes from the base class.
 */
using System;

namespace FENVAVEL.Edid.CEA
{
    [Serializable()]
    public class CeaVesaDisplayDeviceDataBlock : CeaExtendedDataBlock
    {
        #region Constructors (1)

        public CeaVesaDisplayDeviceDataBlock(ref byte[] buffer, int address)
            : base(ref buffer, address)
        { }

        #endregion Constructors

        #region Properties (1)

        public bool IsVesaDisplayDeviceDataBlock
        {
            get { return ((this.TagCode == CeaDBTagCode.UseExtendedTag) && (this.ExtendedTagCode == CeaExtendedTagCode.VesaDisplayDevice)); }
            // False is ignored.
            set { if (value) { this.TagCode = CeaDBTagCode.UseExtendedTag; this.ExtendedTagCode = CeaExtendedTagCode.VesaDisplayDevice; } }
        }

        #endregion Properties
    }
}

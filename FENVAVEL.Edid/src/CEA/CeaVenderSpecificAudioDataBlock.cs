/*
 * Wraps an extended-tag data block in a shared EDID buffer and identifies it as a vendor-specific
 * audio block through its tag and extended tag.
 */
using System;

namespace FENVAVEL.Edid.CEA
{
    [Serializable()]
    //<summary>
    //This class define CEA Extended Tag: 0x0D = Vender-Specific Audio Data Block (VSADB)
    //_ref: CEA-861-F_2013: p25, Talble: 20
    //</summary>
    public class CeaVenderSpecificAudioDataBlock : CeaExtendedDataBlock
    {
        #region Constructors (1)

        public CeaVenderSpecificAudioDataBlock(ref byte[] buffer, int address)
            : base(ref buffer, address)
        { }

        #endregion Constructors

        #region Properties (2)

        public override bool IsValidate
        {
            // Checks only the tags and that the size is nonzero; the payload content is not
            // inspected.
            get { return this.IsVenderSpecificAudioBlock && DataSizeInBytes > 0; }
        }

        public bool IsVenderSpecificAudioBlock
        {
            get { return ((this.TagCode == CeaDBTagCode.UseExtendedTag) && (this.ExtendedTagCode == CeaExtendedTagCode.VendorSpecificAudio)); }
            // Writes both tags when set to true; false changes nothing.
            set { if (value) { this.TagCode = CeaDBTagCode.UseExtendedTag; this.ExtendedTagCode = CeaExtendedTagCode.VendorSpecificAudio; } }
        }

        #endregion Properties
    }
}

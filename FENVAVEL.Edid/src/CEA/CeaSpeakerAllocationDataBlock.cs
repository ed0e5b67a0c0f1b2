/*
 * Wraps a data block in a shared EDID buffer and identifies it as a speaker allocation block by
 * its tag code alone.
 */
using System;

namespace FENVAVEL.Edid.CEA
{
    [Serializable()]
    public class CeaSpeakerAllocationDataBlock : CeaDataBlock
    {
        #region Constructors (1)

        public CeaSpeakerAllocationDataBlock(ref byte[] buffer, int address)
            : base(ref buffer, address)
        {
        }

        #endregion Constructors

        #region Properties (1)

        /// <summary>
        /// is SpeakerAllocation Block
        /// </summary>
        public bool IsSpeakerAllocationBlock
        {
            get { return (this.TagCode == CeaDBTagCode.SpeakerAllocation); }
            // Unlike the extended-tag blocks, setting false here overwrites the tag with Reserved
            // rather than leaving it.
            set { if (value) { this.TagCode = CeaDBTagCode.SpeakerAllocation; } else { this.TagCode = CeaDBTagCode.Reserved; } }
        }

        #endregion Properties
    }
}

/*
 * Adds the extended tag code, which is stored in the byte right after the data block header (start
 * + 1), to a CEA data block. Validity is left to the base class. The setter is protected, so only
 * derived block types can change the tag.
 */
using System;

namespace FENVAVEL.Edid.CEA
{
    [Serializable]
    public class CeaExtendedDataBlock : CeaDataBlock
    {
        public CeaExtendedDataBlock(ref byte[] buffer, int address) : base(ref buffer, address)
        {
        }

        public CeaExtendedTagCode ExtendedTagCode {
            get { return (CeaExtendedTagCode)_raw[_startAddress + 1]; }
            protected set { _raw[_startAddress + 1] = (byte)value; }
        }

        public override bool IsValidate
        {
            get { return base.IsValidate; }
        }
    }

}

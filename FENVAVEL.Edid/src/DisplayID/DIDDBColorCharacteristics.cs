/*
 * DisplayID data block type with no members; buffer and address go to DIDDataBlock.
 */
using System;

namespace FENVAVEL.Edid.DisplayID
{
    [Serializable]
    public class DIDDBColorCharacteristics : DIDDataBlock
    {
        public DIDDBColorCharacteristics(ref byte[] buffer, int address)
            : base(ref buffer, address)
        {
        }
    }
}

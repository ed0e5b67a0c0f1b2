/*
 * A data block subclass with no members; the buffer and address go to DIDDataBlock.
 */
using System;

namespace FENVAVEL.Edid.DisplayID
{
    [Serializable]
    public class DIDDBTransferCharacteristics : DIDDataBlock
    {
        public DIDDBTransferCharacteristics(ref byte[] buffer, int address)
            : base(ref buffer, address)
        {
        }
    }
}

/*
 * Data block type without own members; construction is delegated entirely to DIDDataBlock.
 */
using System;

namespace FENVAVEL.Edid.DisplayID
{
    [Serializable]
    public class DIDDBGeneralASCIIString : DIDDataBlock
    {
        public DIDDBGeneralASCIIString(ref byte[] buffer, int address)
            : base(ref buffer, address)
        {
        }
    }
}

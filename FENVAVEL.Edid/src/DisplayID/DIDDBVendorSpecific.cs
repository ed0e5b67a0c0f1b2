/*
 * Declares nothing of its own; construction forwards buffer and address to DIDDataBlock.
 */
using System;

namespace FENVAVEL.Edid.DisplayID
{
    [Serializable]
    public class DIDDBVendorSpecific : DIDDataBlock
    {
        public DIDDBVendorSpecific(ref byte[] buffer, int address)
            : base(ref buffer, address)
        {
        }
    }
}

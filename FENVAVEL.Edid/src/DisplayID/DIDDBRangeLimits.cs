/*
 * Data block type that only forwards its buffer and address to DIDDataBlock.
 */
using System;

namespace FENVAVEL.Edid.DisplayID
{
    [Serializable]
    public class DIDDBRangeLimits : DIDDataBlock
    {
        public DIDDBRangeLimits(ref byte[] buffer, int address)
            : base(ref buffer, address)
        {
        }
    }
}

/*
 * Adds no members; its constructor passes buffer and address unchanged to DIDDataBlock.
 */
using System;

namespace FENVAVEL.Edid.DisplayID
{
    [Serializable]
    public class DIDDBDisplayDevice : DIDDataBlock
    {
        public DIDDBDisplayDevice(ref byte[] buffer, int address)
            : base(ref buffer, address)
        {
        }
    }
}

/*
 * Adds no members; its constructor hands buffer and address on to DIDDataBlock.
 */
using System;

namespace FENVAVEL.Edid.DisplayID
{
    [Serializable]
    public class DIDDBStereoDisplayInterface : DIDDataBlock
    {
        public DIDDBStereoDisplayInterface(ref byte[] buffer, int address)
            : base(ref buffer, address)
        {
        }
    }
}

/*
 * A data block subclass with no members beyond those inherited from DIDDataBlock.
 */
using System;

namespace FENVAVEL.Edid.DisplayID
{
    [Serializable]
    public class DIDDBDisplayInterface : DIDDataBlock
    {
        public DIDDBDisplayInterface(ref byte[] buffer, int address)
            : base(ref buffer, address)
        {
        }
    }
}

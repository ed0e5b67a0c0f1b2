/*
 * Adds nothing to DIDDataBlock; the constructor only forwards the shared buffer and address.
 */
using System;

namespace FENVAVEL.Edid.DisplayID
{
    [Serializable]
    public class DIDDBInterfacePowerSequencing : DIDDataBlock
    {
        public DIDDBInterfacePowerSequencing(ref byte[] buffer, int address)
            : base(ref buffer, address)
        {
        }
    }
}

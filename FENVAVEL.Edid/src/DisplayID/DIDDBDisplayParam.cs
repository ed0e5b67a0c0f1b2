/*
 * Declares no members; all state and behaviour come from the DIDDataBlock base constructor.
 */
using System;

namespace FENVAVEL.Edid.DisplayID
{
    [Serializable]
    public class DIDDBDisplayParam : DIDDataBlock
    {
        public DIDDBDisplayParam(ref byte[] buffer, int address)
            : base(ref buffer, address)
        {
        }
    }
}

/*
 * A member-less DIDDataBlock subclass; buffer and start address are forwarded as given.
 */
using System;

namespace FENVAVEL.Edid.DisplayID
{
    [Serializable]
    public class DIDDBProductIdent : DIDDataBlock
    {
        public DIDDBProductIdent(ref byte[] buffer, int address)
            : base(ref buffer, address)
        {
        }
    }
}

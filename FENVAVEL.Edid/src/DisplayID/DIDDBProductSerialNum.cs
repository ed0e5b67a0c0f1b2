/*
 * No members of its own; buffer and address pass straight to DIDDataBlock.
 */
using System;

namespace FENVAVEL.Edid.DisplayID
{
    [Serializable]
    public class DIDDBProductSerialNum : DIDDataBlock
    {
        public DIDDBProductSerialNum(ref byte[] buffer, int address)
            : base(ref buffer, address)
        {
        }
    }
}

/*
 * Reads the payload as consecutive Type III short timing descriptors and creates a new list on
 * every get. The descriptors begin 3 bytes after the block's start address and read the shared
 * buffer by reference.
 */
using System;
using System.Collections.Generic;

namespace FENVAVEL.Edid.DisplayID
{
    /// <summary>
    /// Data block whose payload is a run of 3-byte Type III short timing descriptors.
    /// </summary>
    [Serializable]
    public class DIDDBShortTimingTypeIII : DIDDataBlock
    {
        public DIDDBShortTimingTypeIII(ref byte[] buffer, int address)
            : base(ref buffer, address)
        {
        }

        public List<DIDShortTimingDescriptorTypeIII> ShortTimingIII
        {
            get
            {
                var list = new List<DIDShortTimingDescriptorTypeIII>();
                // Partial descriptors are ignored: a payload two and a half descriptors long
                // yields two, and an empty payload yields none.
                for (var i = 0; (i + 1) * DIDShortTimingDescriptorTypeIII.NumOfBytes <= BytesOfPayload; i++)
                {
                    list.Add(new DIDShortTimingDescriptorTypeIII(ref _raw, _startAddress + 3 + i * DIDShortTimingDescriptorTypeIII.NumOfBytes));
                }
                return list;
            }
        }
    }
}

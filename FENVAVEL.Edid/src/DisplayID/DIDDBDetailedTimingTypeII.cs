/*
 * Reads the payload as consecutive Type II timing descriptors and builds a fresh list on each get.
 * The descriptors start 3 bytes past the block's start address and share the block's buffer by
 * reference.
 */
using System;
using System.Collections.Generic;

namespace FENVAVEL.Edid.DisplayID
{
    /// <summary>
    /// Data block whose payload is a run of 11-byte Type II detailed timing descriptors.
    /// </summary>
    [Serializable]
    public class DIDDBDetailedTimingTypeII : DIDDataBlock
    {
        public DIDDBDetailedTimingTypeII(ref byte[] buffer, int address)
            : base(ref buffer, address)
        {
        }

        public List<DIDDetailedTimingDescriptorTypeII> DetailedTimingTypeII
        {
            get
            {
                var list = new List<DIDDetailedTimingDescriptorTypeII>();
                // Only whole descriptors are taken. Trailing bytes too few for one are skipped,
                // and an empty payload gives an empty list.
                for (var i = 0; (i + 1) * DIDDetailedTimingDescriptorTypeII.NumOfBytes <= BytesOfPayload; i++)
                {
                    list.Add(new DIDDetailedTimingDescriptorTypeII(ref _raw, _startAddress + 3 + i * DIDDetailedTimingDescriptorTypeII.NumOfBytes));
                }
                return list;
            }
        }
    }
}

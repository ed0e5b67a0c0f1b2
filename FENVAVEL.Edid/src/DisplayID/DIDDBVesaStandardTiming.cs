using System;
using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Edid.DisplayID
{
    /// <summary>
    /// Data block whose payload is a bitmap of supported VESA DMT ids: bit b of payload byte i
    /// marks id i*8+b+1, so payload starts three bytes after the block start.
    /// </summary>
    [Serializable]
    public class DIDDBVesaStandardTiming : DIDDataBlock
    {
        /// <summary>
        /// Cached decode of the bitmap; filled on first read and rebuilt by the setter, so direct
        /// writes to the raw buffer are not seen after the first read.
        /// </summary>
        private List<VesaDMTId> _supportedVesaDMTIds;

        public DIDDBVesaStandardTiming(ref byte[] buffer, int address)
            : base(ref buffer, address)
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is VESA standard timing.
        /// </summary>
        /// <value><c>true</c> if this instance is VESA standard timing; otherwise, <c>false</c>.</value>
        public bool IsVesaStandardTiming
        {
            get => DBTag == DIDDataBlockTag.VesaStandardTiming;
            set
            {
                // Setting false leaves the tag unchanged; only true writes it.
                if (value)
                {
                    DBTag = DIDDataBlockTag.VesaStandardTiming;
                }
            }
        }

        /// <summary>
        /// Gets or sets the vesa dmt ids which supported.
        /// </summary>
        /// <value>The vesa dmt ids.</value>
        public List<VesaDMTId> SupportVesaDMTIds
        {
            get
            {
                // Null, not an empty list, when the block carries another tag, so callers must
                // check before using Count.
                if (!IsVesaStandardTiming)
                {
                    return null;
                }

                if (_supportedVesaDMTIds == null)
                {
                    _supportedVesaDMTIds = new List<VesaDMTId>();
                    for (var i = 0; i < BytesOfPayload; i++)
                    {
                        var value = _raw[_startAddress + 3 + i];
                        for (var bit = 0; bit < 8; bit++)
                        {
                            if ((value & (1 << bit)) > 0)
                            {
                                // Ids are 1-based: byte 0 bit 0 is id 1, byte 1 bit 2 is id 11.
                                var vesaDmtId = (byte)(i * 8 + bit + 1);
                                _supportedVesaDMTIds.Add((VesaDMTId)vesaDmtId);
                            }
                        }
                    }
                }

                return _supportedVesaDMTIds;
            }
            set
            {
                // Empty, null or over 200 entries leaves the block and cache untouched.
                if (value == null || value.Count == 0 || value.Count > 200)
                {
                    return;
                }

                if (_supportedVesaDMTIds == null)
                {
                    _supportedVesaDMTIds = new List<VesaDMTId>();
                }
                else
                {
                    _supportedVesaDMTIds.Clear();
                }

                // The payload length follows the highest id, e.g. max id 24 gives 24/8+1 = 4
                // bytes, so the list need not be sorted.
                var maxDMTId = (byte)(int)value.Max();

                DBTag = DIDDataBlockTag.VesaStandardTiming;
                Revision = 0;
                BytesOfPayload = (byte)(maxDMTId / 8 + 1);

                // Clears only the new payload length; bytes past it from a longer earlier payload
                // stay in the buffer.
                for (var i = 0; i < BytesOfPayload; i++)
                {
                    _raw[_startAddress + 3 + i] = 0;
                }

                foreach (var dMTId in value)
                {
                    // Inverse of the decode: id 11 goes to byte 1, bit 2.
                    var byteOffset = ((byte)(int)dMTId - 1) / 8;
                    var bit = ((byte)(int)dMTId - 1) % 8;

                    _raw[_startAddress + 3 + byteOffset] |= (byte)(1 << bit);

                    _supportedVesaDMTIds.Add(dMTId);
                }
            }
        }

        /// <summary>
        /// Gets the video detailed timing from nth supported vesa dmt id. starts at 0
        /// </summary>
        /// <param name="nth">The nth.</param>
        /// <returns>VideoDetailedTiming.</returns>
        public VideoDetailedTiming GetDetailedTimingFromNthSupportDMTId(int nth)
        {
            // Out-of-range index returns null; it also reads SupportVesaDMTIds, which is null for
            // a block with another tag.
            if (nth < 0 || nth > SupportVesaDMTIds.Count - 1)
            {
                return null;
            }

            return VesaDefaultDMTimings.StandardDMTimings[SupportVesaDMTIds[nth]].DetailedTiming;
        }

        /// <summary>
        /// Gets the VESA detailed timing from nth supported vesa dmt id. starts at 0
        /// </summary>
        /// <param name="nth">The nth.</param>
        /// <returns>VesaDMTDetailedTiming.</returns>
        public VesaDMTDetailedTiming GetVesaDetailedTimingFromNthSupportDMTId(int nth)
        {
            if (nth < 0 || nth > SupportVesaDMTIds.Count - 1)
            {
                return null;
            }

            return VesaDefaultDMTimings.StandardDMTimings[SupportVesaDMTIds[nth]];
        }
    }
}

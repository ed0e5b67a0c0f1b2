using System;
using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Edid.DisplayID
{
    /// <summary>
    /// Type IV short timing block: each payload byte is a VESA DMT id code.
    /// </summary>
    [Serializable]
    public class DIDDBShortTimingTypeIV : DIDDataBlock
    {
        public DIDDBShortTimingTypeIV(ref byte[] buffer, int address)
            : base(ref buffer, address)
        {
        }

        public List<VesaDMTId> DMTTimingCodes => Enumerable.Range(0, BytesOfPayload).Select(i => (VesaDMTId)_raw[_startAddress + 3 + i]).ToList();

        /// <summary>
        /// The listed DMT timings that the default table knows, 4096 pixels wide.
        /// </summary>
        private IEnumerable<VesaDMTDetailedTiming> True4KTimings =>
            DMTTimingCodes
                .Where(id => VesaDefaultDMTimings.StandardDMTimings.ContainsKey(id))
                .Select(id => VesaDefaultDMTimings.StandardDMTimings[id])
                .Where(t => t.HActive == 4096);

        public bool HasTrue4K => True4KTimings.Any();

        public List<float> FrameRatesOfTrue4K => True4KTimings.Select(t => t.FrameRate).ToList();

        public VideoDetailedTiming VideoDetailedTimingOfTrue4KAt(float frameRate)
        {
            return True4KTimings.FirstOrDefault(t => Math.Abs(t.FrameRate - frameRate) < 0.01f)?.DetailedTiming;
        }
    }
}

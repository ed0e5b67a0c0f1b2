using System;
using System.Collections.Generic;
using System.Linq;
using FENVAVEL.Edid.CEA;

namespace FENVAVEL.Edid.DisplayID
{
    /// <summary>
    /// CEA timing block: the payload is a bitmap of CEA VICs, bit b of payload byte i marking VIC
    /// i*8+b+1.
    /// </summary>
    [Serializable]
    public class DIDDBCeaStandardTiming : DIDDataBlock
    {
        public DIDDBCeaStandardTiming(ref byte[] buffer, int address)
            : base(ref buffer, address)
        {
        }

        public List<CeaVic> SupportedCeaVICs =>
            Enumerable.Range(0, BytesOfPayload * 8)
                .Where(bit => (_raw[_startAddress + 3 + bit / 8] & (1 << (bit % 8))) > 0)
                .Select(bit => (CeaVic)(bit + 1))
                .ToList();

        /// <summary>
        /// The VICs marked in the bitmap that have a default format 4096 pixels wide.
        /// </summary>
        private IEnumerable<CeaVic> True4KVics =>
            SupportedCeaVICs
                .Where(vic => CeaDefaultVideoFormats.CeaDefaultVicAndVideoFormat.TryGetValue(vic, out var f) && f.HActive == 4096);

        public bool HasTrue4K => True4KVics.Any();

        public List<float> FrameRatesOfTrue4K => True4KVics.Select(vic => (float)CeaDefaultVideoFormats.CeaDefaultVicAndVideoFormat[vic].FrameRate).ToList();

        public VideoDetailedTiming VideoDetailedTimingOfTrue4KAt(int frameRate)
        {
            var vic = True4KVics.Where(v => CeaDefaultVideoFormats.CeaDefaultVicAndVideoFormat[v].FrameRate == frameRate).Cast<CeaVic?>().FirstOrDefault();
            return vic.HasValue && CeaDefaultVideoFormats.CeaDefaultVicAndDetailedTimings.TryGetValue(vic.Value, out var timings) ? timings[0] : null;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Edid.DisplayID
{
    /// <summary>
    /// Data block whose payload is a run of 20-byte Type I detailed timing descriptors, starting
    /// three bytes after the block start.
    /// </summary>
    [Serializable]
    public class DIDDBDetailedTimingTypeI : DIDDataBlock
    {
        public DIDDBDetailedTimingTypeI(ref byte[] buffer, int address)
            : base(ref buffer, address)
        {
        }

        public bool HasDetailedTimingTypeI => DBTag == DIDDataBlockTag.DetailedTimingI && BytesOfPayload >= DIDDetailedTimingDescriptorTypeI.NumOfBytes;

        /// <summary>
        /// Views over the descriptors, rebuilt on each read.
        /// </summary>
        public List<DIDDetailedTimingDescriptorTypeI> DetailedTimingTypeI
        {
            get
            {
                var list = new List<DIDDetailedTimingDescriptorTypeI>();
                for (var i = 0; HasDetailedTimingTypeI && (i + 1) * DIDDetailedTimingDescriptorTypeI.NumOfBytes <= BytesOfPayload; i++)
                {
                    list.Add(new DIDDetailedTimingDescriptorTypeI(ref _raw, _startAddress + 3 + i * DIDDetailedTimingDescriptorTypeI.NumOfBytes));
                }
                return list;
            }
        }

        /// <summary>
        /// True 4K is 4096 active pixels wide, as in the CEA blocks.
        /// </summary>
        private IEnumerable<DIDDetailedTimingDescriptorTypeI> True4KDescriptors => DetailedTimingTypeI.Where(d => d.HActive == 4096);

        public bool HasTrue4K => True4KDescriptors.Any();

        public List<float> FrameRatesOfTrue4K => True4KDescriptors.Select(d => d.FrameRate).ToList();

        /// <summary>
        /// The first preferred 4K timing, else the first 4K timing, else null.
        /// </summary>
        public VideoDetailedTiming PreferredDetailedTimingOfTrue4K =>
            (True4KDescriptors.FirstOrDefault(d => d.Preferred) ?? True4KDescriptors.FirstOrDefault())?.DetailedTiming;

        public VideoDetailedTiming VideoDetailedTimingOfTrue4KAt(float frameRate)
        {
            return True4KDescriptors.FirstOrDefault(d => Math.Abs(d.FrameRate - frameRate) < 0.01f)?.DetailedTiming;
        }

        /// <summary>
        /// Among the preferred descriptors, the one with the largest active size; null if none is
        /// preferred.
        /// </summary>
        public IDetailedTimingDescriptor PreferredDetailedTimingWithHighestResolution()
        {
            return DetailedTimingTypeI.Where(d => d.Preferred).OrderByDescending(d => Math.Max(d.HActive, d.VActive)).FirstOrDefault();
        }

        /// <summary>
        /// Copies the given timing over the preferred descriptor with the highest resolution;
        /// false when no descriptor is preferred.
        /// </summary>
        public bool ReplacePreferredDetailedTiming(DIDDetailedTimingDescriptorTypeI preferred)
        {
            var target = PreferredDetailedTimingWithHighestResolution() as DIDDetailedTimingDescriptorTypeI;
            if (target == null || preferred == null)
            {
                return false;
            }

            target.Clone(preferred);
            return true;
        }
    }
}

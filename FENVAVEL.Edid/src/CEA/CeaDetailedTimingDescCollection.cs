/*
 * Manages a run of 18-byte detailed timing descriptors that sit back to back in a shared EDID byte
 * array, starting at a given address. TryParse reads descriptors until one is not supported or a
 * block boundary limit is reached. Parse reads exactly the count given to the constructor. The
 * AddDetailedTiming overloads write new descriptors into the array, either copied from an existing
 * descriptor or computed by a CVT generator. Every parsed or added descriptor is appended to
 * DetailedTimingBlocks. No method clears that list, so repeated parsing adds the same descriptors
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Edid.CEA
{
    [Serializable]
    public class CeaDetailedTimingDescCollection
    {
        private byte[] _raw;
        private int _startAddress;
        private int _numOfDTBlocks;
        /// <summary>
        /// Each entry is a live view onto the shared array, not a detached copy of the bytes.
        /// </summary>
        public List<EdidDetailedTimingDescriptor> DetailedTimingBlocks = new List<EdidDetailedTimingDescriptor>();

        public CeaDetailedTimingDescCollection(ref byte[] buffer, int address, int numDTBlocks = 0)
        {
            _raw = buffer;
            _startAddress = address;
            // Used only by Parse. With the default of 0, Parse adds nothing and returns true.
            _numOfDTBlocks = numDTBlocks;
        }

        public int NumOfDTBlocks
        {
            get {
                // Reading this property overwrites the stored count with the list size, which
                // changes how many descriptors a later Parse call will read.
                _numOfDTBlocks = DetailedTimingBlocks.Count;
                return _numOfDTBlocks;
            }
        }

        public bool TryParse()
        {
            int index = 0;
            // The do-while always reads the first descriptor before testing the limit. The loop
            // continues while the offset within the 128-byte block plus index × 18 is below 116.
            // For example, starting at block offset 40, four reads give 40 + 72 = 112 and the loop
            // continues, while five reads give 130 and it stops.
            do
            {
                EdidDetailedTimingDescriptor dt = new EdidDetailedTimingDescriptor(ref _raw, _startAddress + index * 18, EdidVersionRevision.Version_1_3);
                if (dt.IsSupported)
                {
                    index++;
                    DetailedTimingBlocks.Add(dt);
                }
                else
                    break;
            } while ((_startAddress % 128 + (index * 18)) < 116);

            // Succeeds when at least one supported descriptor was found.
            if (index > 0)
                return true;

            return false;
        }

        public bool Parse()
        {
            // Stops at the first unsupported descriptor and returns false, but descriptors already
            // added stay in the list.
            for (int i = 0; i < _numOfDTBlocks; i++)
            {
                EdidDetailedTimingDescriptor dt = new EdidDetailedTimingDescriptor(ref _raw, _startAddress + i * 18, EdidVersionRevision.Version_1_3);
                if (dt.IsSupported)
                    DetailedTimingBlocks.Add(dt);
                else
                    return false;
            }
            return true;
        }

        public EdidDetailedTimingDescriptor DetailedTimingWithHighestResolution()
        {
            if (DetailedTimingBlocks.Count == 0)
                return null;

            // Ranks by the larger of HActive and VActive. OrderByDescending is a stable sort, so
            // among equal sizes the earliest entry in the list wins.
            return DetailedTimingBlocks.OrderByDescending(d=>Math.Max(d.HActive, d.VActive)).ToList()[0];
        }

        public void AddDetailedTiming(List<EdidDetailedTimingDescriptor> descriptors, int start)
        {
            // Each descriptor is 18 bytes, so the nth one goes at start + 18 × n. The caller must
            // leave room in the array for all of them.
            int address = start;
            foreach(var dt in descriptors)
            {
                AddDetailedTiming(dt, address);
                address += 18;
            }
        }
        public void AddDetailedTiming(EdidDetailedTimingDescriptor generator, int address)
        {
            // The new view writes through its property setters into this collection's array at the
            // given address. The generator descriptor is only read.
            EdidDetailedTimingDescriptor dt = new EdidDetailedTimingDescriptor(ref _raw, address, EdidVersionRevision.Version_1_3);

            dt.SyncSignalType = EdidDTDSyncSignalType.DigitalSeperate;
            dt.PixelClockFrequencyHz = generator.PixelClockFrequencyHz;
            dt.HActive = generator.HActive;
            dt.HBlank = generator.HBlank;
            dt.HSyncWidth = generator.HSyncWidth;
            dt.HFrontPorch = generator.HFrontPorch;
            dt.HSyncPolarity = generator.HSyncPolarity;
            dt.VActive = generator.VActive;
            dt.VBlank = generator.VBlank;
            dt.VSyncPolarity = generator.VSyncPolarity;
            dt.VFrontPorch = generator.VFrontPorch;
            dt.VSyncWidth = generator.VSyncWidth;
            dt.Interlaced = generator.Interlaced;
            dt.StereoViewingSupport = generator.StereoViewingSupport;
            dt.SyncSignalType = generator.SyncSignalType;
            dt.IsBipolarAnalogCompositeSyncWithSerration = generator.IsBipolarAnalogCompositeSyncWithSerration;
            dt.IsDigitalCompositeSyncWithSerration = generator.IsDigitalCompositeSyncWithSerration;

            DetailedTimingBlocks.Add(dt);

        }
        public void AddDetailedTiming(List<DetailedTimingDesc> detailedTimings, int address) {

            int addr = address;
            foreach (var dt in detailedTimings)
            {
                // Reduced blanking is always requested here. Interlace, margin and
                // reduced-blanking version come from each entry.
                AddDetailedTiming(addr, dt.HActive, dt.VActive, dt.FrameRate,true, dt.Interlaced, dt.MarginRqd, dt.UsedReducedBlankingVer2);
                addr += 18;
            }

        }
        public void AddDetailedTiming(int address,
            int hActiveResolution, int vActiveResolution, float frameRate,
            bool useReducedBlanking = true,
            bool interlaced = false,
            bool marginRqd = false,
            bool useReducedBlankingVer2 = true
        )
        {
            VesaCVT12Generator3 vesa = new VesaCVT12Generator3(hActiveResolution, vActiveResolution, frameRate,
                useReducedBlanking, interlaced, marginRqd, useReducedBlankingVer2, false);
            EdidDetailedTimingDescriptor dt = new EdidDetailedTimingDescriptor(ref _raw, address, EdidVersionRevision.Version_1_3);

            dt.SyncSignalType = EdidDTDSyncSignalType.DigitalSeperate;
            // The generator's frequency is multiplied by 1,000,000 and truncated to whole hertz;
            // for example, 148.5 becomes 148500000.
            dt.PixelClockFrequencyHz = (int)(vesa.ActualPixelFrequency * 1000000f);
            dt.HActive = vesa.HActive;
            dt.HBlank = vesa.HBlanking;
            dt.HSyncWidth = vesa.HSyncWidth;
            dt.HFrontPorch = vesa.HFrontPorch;
            dt.HSyncPolarity = vesa.HSyncPolarity;
            dt.VActive = vesa.VActive;
            dt.VBlank = vesa.VBlanking;
            dt.VSyncPolarity = vesa.VSyncPolarity;
            // Vertical front porch and sync width are truncated to whole lines by these casts.
            dt.VFrontPorch = (int)vesa.VFrontPorch;
            dt.VSyncWidth = (int)vesa.VSyncWidth;
            dt.Interlaced = vesa.Interlaced;
            dt.StereoViewingSupport =  EdidDTDStereoViewingMode.NormalDisplay;
            dt.SyncSignalType = EdidDTDSyncSignalType.DigitalSeperate;
            // These sync flags and the stereo mode are fixed values, not taken from the generator.
            dt.IsBipolarAnalogCompositeSyncWithSerration = false;
            dt.IsDigitalCompositeSyncWithSerration = true;

            DetailedTimingBlocks.Add(dt);
        }
    }

    [Serializable]
    public class CeaDetailedTimingParams
    {
        /// <summary>
        /// Stays null until SetFactoryDetailedTimingParams runs or a caller assigns a list.
        /// </summary>
        public List<DetailedTimingDesc> DetailedTimingParameters;
        public CeaDetailedTimingParams()
        { }

        public byte NumDTParams
        {
            get
            {
                // Returns 0 when the list is still null.
                return (byte)(DetailedTimingParameters?.Count ?? 0);
            }
        }

        public void SetFactoryDetailedTimingParams()
        {
            // Replaces any existing list with two fixed 2048×1080 entries, one at 50 and one at 25
            // frames per second.
            DetailedTimingParameters = new List<DetailedTimingDesc>();
            DetailedTimingParameters.Add(new DetailedTimingDesc(
                2048, 1080, 50f, true, false, true,
                false, 0, 0, 0, SyncPolarity.Negative,
                0, 0f, 0f, SyncPolarity.Negative,
                EdidDTDStereoViewingMode.NormalDisplay,
                false, false, false, false));

            DetailedTimingParameters.Add(new DetailedTimingDesc(
                2048, 1080, 25f, true, false, true,
                false, 0, 0, 0, SyncPolarity.Negative,
                0, 0f, 0f, SyncPolarity.Negative,
                EdidDTDStereoViewingMode.NormalDisplay,
                false, false, false, false));

        }
    }


}

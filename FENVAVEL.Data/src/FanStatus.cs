/*
 * Mutable snapshot of one fan: its frame, zone, power percentage, speed, fault flag and a count of
 * consecutive bogus readings.
 */
using System;

namespace FENVAVEL.Data
{
    [Serializable]
    public class FanStatus
    {
        public uint FrameId;
        public uint FanNumber;
        public uint FanZone;
        public uint PowerPercent;
        public uint Rpm;
        public bool IsFaulted;
        public uint numSequentialBogusRpmValues;
    }
}

/*
 * An obsolete timed animation holding numeric, path and value items, the starting layers and
 * repeat settings. Its arrays are null in a default struct, and any use of it warns at compile
 * time.
 */
using System;

namespace FENVAVEL.Data
{
    [Obsolete]
    public struct TimeAnimationData
    {
        public Guid Id;
        public string Name;
        public int TotalDuration;
        public NumericAnimationItemData[] NumericItems;
        public PathAnimationItemData[] PathItems;
        public ValueAnimationItemData[] ValueItems;
        public LayerData[] InitialLayers;
        public bool AutoReverse;
        public int RepeatTimes;
        public bool Loop;
    }
}

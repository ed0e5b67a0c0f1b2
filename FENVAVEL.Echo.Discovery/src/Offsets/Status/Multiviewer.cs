/*
 * Names the offsets of the Multiviewer status block, tagged StatusType.Multiviewer. It has three
 * groups of five slots for Full, Half and Qtr, in that order. Each group lists frame counter,
 * WidthMax, WidthMin, HeightMax and HeightMin.
 */
namespace FENVAVEL.Echo.Discovery.Offsets.Status
{
    public static class Multiviewer
    {
        public const StatusType Type = StatusType.Multiviewer;

        public const ushort FrameCntrFull = 0;
        public const ushort WidthMaxFull = 1;
        public const ushort WidthMinFull = 2;
        public const ushort HeightMaxFull = 3;
        public const ushort HeightMinFull = 4;
        /// <summary>
        /// Group k, counting from 0, starts at 5 × k. For example, WidthMinHalf is 5 + 2 = 7.
        /// </summary>
        public const ushort FrameCntrHalf = 5;
        public const ushort WidthMaxHalf = 6;
        public const ushort WidthMinHalf = 7;
        public const ushort HeightMaxHalf = 8;
        public const ushort HeightMinHalf = 9;
        /// <summary>
        /// The Qtr group starts at 10 and ends at 14, so COUNT is 15.
        /// </summary>
        public const ushort FrameCntrQtr = 10;
        public const ushort WidthMaxQtr = 11;
        public const ushort WidthMinQtr = 12;
        public const ushort HeightMaxQtr = 13;
        public const ushort HeightMinQtr = 14;

        public const int COUNT = 15;
    }
}

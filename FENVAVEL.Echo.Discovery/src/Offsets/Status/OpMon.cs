/*
 * Names the offsets of the OpMon status block, tagged StatusType.OpMon. It has four groups of five
 * slots for Pgm, Large, Small and Comp, in that order. Every group has the same inner order: frame
 * counter, WidthMax, WidthMin, HeightMax, HeightMin.
 */
namespace FENVAVEL.Echo.Discovery.Offsets.Status
{
    public static class OpMon
    {
        public const StatusType Type = StatusType.OpMon;

        public const ushort FrameCntrPgm = 0;
        public const ushort WidthMaxPgm = 1;
        public const ushort WidthMinPgm = 2;
        public const ushort HeightMaxPgm = 3;
        public const ushort HeightMinPgm = 4;
        /// <summary>
        /// Each group starts at five times its position. Large starts at 5 and Small at 10.
        /// </summary>
        public const ushort FrameCntrLarge = 5;
        public const ushort WidthMaxLarge = 6;
        public const ushort WidthMinLarge = 7;
        public const ushort HeightMaxLarge = 8;
        public const ushort HeightMinLarge = 9;
        public const ushort FrameCntrSmall = 10;
        public const ushort WidthMaxSmall = 11;
        public const ushort WidthMinSmall = 12;
        public const ushort HeightMaxSmall = 13;
        public const ushort HeightMinSmall = 14;
        /// <summary>
        /// Comp starts at 15, so HeightMinComp is 15 + 4 = 19 and COUNT is 20.
        /// </summary>
        public const ushort FrameCntrComp = 15;
        public const ushort WidthMaxComp = 16;
        public const ushort WidthMinComp = 17;
        public const ushort HeightMaxComp = 18;
        public const ushort HeightMinComp = 19;

        public const int COUNT = 20;
    }
}

/*
 * Names the offsets of the OutputTileWriter status block, tagged StatusType.OutputTileWriter. The
 * frame counter and size extremes take 0 to 4, and beat maximum and minimum pairs follow.
 */
namespace FENVAVEL.Echo.Discovery.Offsets.Status
{
    public static class OutputTileWriter
    {
        public const StatusType Type = StatusType.OutputTileWriter;

        public const ushort FrameCntr = 0;
        public const ushort WidthMax = 1;
        public const ushort WidthMin = 2;
        public const ushort HeightMax = 3;
        public const ushort HeightMin = 4;
        /// <summary>
        /// The Lb0 pair takes 5 and 6 and the Lb1 pair takes 7 and 8, so COUNT is 9.
        /// </summary>
        public const ushort BeatsMaxLb0 = 5;
        public const ushort BeatsMinLb0 = 6;
        public const ushort BeatsMaxLb1 = 7;
        public const ushort BeatsMinLb1 = 8;

        public const int COUNT = 9;
    }
}

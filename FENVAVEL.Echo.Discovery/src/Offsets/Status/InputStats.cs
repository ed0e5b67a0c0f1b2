/*
 * Names the offsets of the InputStats status block, tagged StatusType.InputStats. The frame
 * counter and width and height extremes take 0 to 4, and the two counts follow at 5 and 6.
 */
namespace FENVAVEL.Echo.Discovery.Offsets.Status
{
    public static class InputStats
    {
        public const StatusType Type = StatusType.InputStats;

        public const ushort FrameCntr = 0;
        public const ushort WidthMax = 1;
        public const ushort WidthMin = 2;
        public const ushort HeightMax = 3;
        public const ushort HeightMin = 4;
        public const ushort VidDisconnectCount = 5;
        public const ushort FormatChangeCount = 6;

        /// <summary>
        /// COUNT is 7, one past FormatChangeCount.
        /// </summary>
        public const int COUNT = 7;
    }
}

/*
 * Names the offsets of the OutputTileReader status block, tagged StatusType.OutputTileReader. The
 * frame counter comes first, then width max and min, then height max and min, at 0 to 4.
 */
namespace FENVAVEL.Echo.Discovery.Offsets.Status
{
    public static class OutputTileReader
    {
        public const StatusType Type = StatusType.OutputTileReader;

        public const ushort FrameCntrRd = 0;
        public const ushort WidthMaxRd = 1;
        public const ushort WidthMinRd = 2;
        public const ushort HeightMaxRd = 3;
        public const ushort HeightMinRd = 4;

        public const int COUNT = 5;
    }
}

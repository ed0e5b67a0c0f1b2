/*
 * Names the offsets 0 to 11 of the Output status block, tagged StatusType.Output. Connection, lock
 * and phase slots come first, then the frame counter and size extremes at 3 to 7, then the video
 * mode and three counts.
 */
namespace FENVAVEL.Echo.Discovery.Offsets.Status
{
    public static class Output
    {
        public const StatusType Type = StatusType.Output;

        public const ushort VidConnected = 0;
        public const ushort LockStatus = 1;
        public const ushort VsyncPhase = 2;
        public const ushort FrameCntr = 3;
        public const ushort WidthMax = 4;
        public const ushort WidthMin = 5;
        public const ushort HeightMax = 6;
        public const ushort HeightMin = 7;
        public const ushort VideoMode = 8;
        /// <summary>
        /// The three counts take the last offsets, 9 to 11, so COUNT is 12.
        /// </summary>
        public const ushort VidDisconnectCount = 9;
        public const ushort LockLossCount = 10;
        public const ushort FormatChangeCount = 11;

        public const int COUNT = 12;
    }
}

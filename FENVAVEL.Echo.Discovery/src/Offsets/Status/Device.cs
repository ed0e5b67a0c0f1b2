/*
 * Register indices 0 through 16 of the Device status category, tagged with its StatusType.
 */
namespace FENVAVEL.Echo.Discovery.Offsets.Status
{
    /// <summary>
    /// Register positions in the Device status category, numbered contiguously from zero.
    /// </summary>
    public static class Device
    {
        public const StatusType Type = StatusType.Device;

        public const ushort RpuVersion = 0;
        public const ushort FpgaVersion = 1;
        public const ushort FpgaType = 2;
        public const ushort Temperature = 3;
        public const ushort TempMax = 4;
        public const ushort R5OverrunCount = 5;
        public const ushort A53OverrunCount = 6;
        public const ushort LoopTimeTotal = 7;
        public const ushort LoopTimeFsyncData = 8;
        public const ushort LoopTimeData = 9;
        public const ushort LoopTimeStatus = 10;
        public const ushort LoopTimeTotalMax = 11;
        public const ushort LoopTimeFsyncDataMax = 12;
        public const ushort LoopTimeDataMax = 13;
        public const ushort LoopTimeStatusMax = 14;
        public const ushort LoopCount = 15;
        public const ushort LoopFsyncDuration = 16;

        /// <summary>
        /// COUNT is one past the last index (16), so it must grow with every register added.
        /// Anything sized by COUNT covers exactly indices 0 through 16.
        /// </summary>
        public const int COUNT = 17;
    }
}

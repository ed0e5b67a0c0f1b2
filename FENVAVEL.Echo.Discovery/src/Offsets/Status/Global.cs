/*
 * Names the ushort offsets of the Global status block and ties them to StatusType.Global through
 * Type. The offsets run 0 to 9 with no gaps.
 */
namespace FENVAVEL.Echo.Discovery.Offsets.Status
{
    public static class Global
    {
        public const StatusType Type = StatusType.Global;

        public const ushort NodeId = 0;
        public const ushort ReturnNodeId = 1;
        public const ushort UpstreamNodeDetect = 2;
        public const ushort DownstreamNodeDetect = 3;
        public const ushort MeasuredSyncFrameTime = 4;
        public const ushort QATestValue = 5;
        public const ushort UpstreamNodeDisconnectCount = 6;
        public const ushort DownstreamNodeDisconnectCount = 7;
        public const ushort ConfigDataNumPacketsReceived = 8;
        public const ushort ConfigDataNumChecksumErrors = 9;

        /// <summary>
        /// COUNT is one past the highest offset (9 + 1 = 10). Adding a slot means raising it.
        /// </summary>
        public const int COUNT = 10;
    }
}

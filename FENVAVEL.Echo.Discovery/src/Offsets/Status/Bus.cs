namespace FENVAVEL.Echo.Discovery.Offsets.Status
{
    /// <summary>
    /// Register positions in the bus (BusTile) status category: frame and checksum-error counters
    /// of both buses, numbered contiguously from zero.
    /// </summary>
    public static class Bus
    {
        public const StatusType Type = StatusType.BusTile;

        public const ushort Bus0RxFrameCntr = 0;
        public const ushort Bus0RxChecksumErrorCounter = 1;
        public const ushort Bus0TxFrameCntr = 2;
        public const ushort Bus1RxFrameCntr = 3;
        public const ushort Bus1RxChecksumErrorCounter = 4;
        public const ushort Bus1TxFrameCntr = 5;

        public const int COUNT = 6;
    }
}

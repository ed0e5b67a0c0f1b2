namespace FENVAVEL.Echo.Discovery.Offsets.Status
{
    /// <summary>
    /// Register positions in the GenlockInput status category, numbered contiguously from zero.
    /// </summary>
    public static class GenlockInput
    {
        public const StatusType Type = StatusType.GenlockInput;

        public const ushort SyncStable = 0;
        public const ushort Progressive = 1;
        public const ushort LinesPerFrame = 2;
        public const ushort FrameRate = 3;
        public const ushort IsFractional = 4;
        public const ushort SyncUnstableCount = 5;

        public const int COUNT = 6;
    }
}

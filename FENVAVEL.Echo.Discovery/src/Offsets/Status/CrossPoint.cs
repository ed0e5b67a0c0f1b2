namespace FENVAVEL.Echo.Discovery.Offsets.Status
{
    /// <summary>
    /// Register positions in the Crosspoint status category.
    /// </summary>
    public static class CrossPoint
    {
        public const StatusType Type = StatusType.Crosspoint;

        public const ushort LayerDroppedDataBeats = 0;
        public const ushort MultiViewerDroppedDataBeats = 1;

        public const int COUNT = 2;
    }
}

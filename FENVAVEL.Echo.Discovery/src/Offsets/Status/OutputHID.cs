namespace FENVAVEL.Echo.Discovery.Offsets.Status
{
    /// <summary>
    /// Holds the OutputHID status block, tagged StatusType.OutputHID, with one slot at 0.
    /// </summary>
    public static class OutputHID
    {
        public const StatusType Type = StatusType.OutputHID;

        public const ushort KeyboardLEDsAndStatus = 0;

        public const int COUNT = 1;
    }
}

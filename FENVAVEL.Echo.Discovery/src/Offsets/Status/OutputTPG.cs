/*
 * Names the offsets 0 to 2 of the OutputTPG status block, tagged StatusType.OutputTPG. They use
 * the same indices as InputTPG.
 */
namespace FENVAVEL.Echo.Discovery.Offsets.Status
{
    public static class OutputTPG
    {
        public const StatusType Type = StatusType.OutputTPG;

        public const ushort ErrorPresent = 0;
        public const ushort FrameErrors = 1;
        public const ushort TotalErrors = 2;

        public const int COUNT = 3;
    }
}

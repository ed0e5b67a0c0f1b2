/*
 * Names the offsets 0 to 2 of the InputTPG status block, tagged StatusType.InputTPG. These match
 * the indices in OutputTPG.
 */
namespace FENVAVEL.Echo.Discovery.Offsets.Status
{
    public static class InputTPG
    {
        public const StatusType Type = StatusType.InputTPG;

        public const ushort ErrorPresent = 0;
        public const ushort FrameErrors = 1;
        public const ushort TotalErrors = 2;

        public const int COUNT = 3;
    }
}

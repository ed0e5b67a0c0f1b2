/*
 * Gives the Interface1G status block, tagged StatusType.Interface1G, two slots at 0 and 1, so
 * COUNT is 2.
 */
namespace FENVAVEL.Echo.Discovery.Offsets.Status
{
    public static class Interface1G
    {
        public const StatusType Type = StatusType.Interface1G;

        public const ushort Placeholder = 0;
        public const ushort Placeholder2 = 1;

        public const int COUNT = 2;
    }
}

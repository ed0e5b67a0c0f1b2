/*
 * Names the three offsets, 0 to 2, of the InputHID status block, tagged StatusType.InputHID. COUNT
 * is 3.
 */
namespace FENVAVEL.Echo.Discovery.Offsets.Status
{
    public static class InputHID
    {
        public const StatusType Type = StatusType.InputHID;

        public const ushort MouseReport = 0;
        public const ushort KeyboardReport0 = 1;
        public const ushort KeyboardReport1 = 2;

        public const int COUNT = 3;
    }
}

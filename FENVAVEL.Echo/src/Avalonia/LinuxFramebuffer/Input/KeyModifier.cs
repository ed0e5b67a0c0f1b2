/*
 * Flags for the eight modifier keys, one per bit of the keyboard packet's first byte.
 */
namespace FENVAVEL.Echo.LinuxFramebuffer.Input
{
    public enum KeyModifier : byte
    {
        LeftCtrl = 1,
        LeftShift = 2,
        LeftAlt = 4,
        LWin = 8,
        RightCtrl = 16,
        RightShift = 32,
        RightAlt = 64,
        RWin = 128,
    }
}

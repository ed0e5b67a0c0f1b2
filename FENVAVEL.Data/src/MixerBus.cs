/*
 * Mixer buses; Program is 0 and so the value of an unset field.
 */
namespace FENVAVEL.Data
{
    public enum MixerBus
    {
        Program,     
        Preview,
        Background,
        ME,
        Hardware,
    }
}

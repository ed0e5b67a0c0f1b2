/*
 * Timing sources; Freerun is 0 and so the default.
 */
namespace FENVAVEL.Data
{
    public enum SyncSource
    {
        Freerun,
        PTP,
        Genlock,
    }
}

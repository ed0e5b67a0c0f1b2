/*
 * Two layer sync modes; ReducedLatency is 0 and the default.
 */
namespace FENVAVEL.Data
{
    public enum LayerSyncMode
    { 
        ReducedLatency,
        Alternate
    }
}

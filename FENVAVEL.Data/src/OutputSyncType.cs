/*
 * Output sync signal kinds; SOG is 0 and so the default.
 */
namespace FENVAVEL.Data
{
    public enum OutputSyncType
    {
        SOG,
        CSYNC,
        negHV,
        posHV,
        posHnegV,
        negHposV,
        TriLevel,
        Stereo,
        StereoInverted,
        Custom
    }
}

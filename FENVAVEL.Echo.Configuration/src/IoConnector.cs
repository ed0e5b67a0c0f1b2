/*
 * I/O connector types for HDMI, SDI and DP; UNK, zero, is the default.
 */
namespace FENVAVEL.Echo.Configuration
{
    public enum IoConnector
    {
        UNK = 0,
        HDMI20 = 1,
        SDI12G = 2,
        DP14 = 3,
    }
}

/*
 * Names the dynamic range kinds SDR, HLG and PQ; SDR is 0 and the default.
 */
namespace FENVAVEL.Data
{
    public enum HDR
    {
        SDR,
        HLG,
        PQ
    }
}

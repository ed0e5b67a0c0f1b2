/*
 * Lists chroma formats: full RGB, and YCbCr at 4:4:4, 4:2:2 and 4:2:0 subsampling.
 */
namespace FENVAVEL.Data
{
    public enum ChromaSampling
    {
        RGB,
        YCbCr444,
        YCbCr422,
        YCbCr420,
    }
}

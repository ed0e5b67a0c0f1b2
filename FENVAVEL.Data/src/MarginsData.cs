/*
 * Four integer edge values, used here for clip areas, crops and luminance offsets.
 */
namespace FENVAVEL.Data
{
    public struct MarginsData
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}

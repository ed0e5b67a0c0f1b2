/*
 * Shadow settings; Color is a packed uint, not the ColorData used elsewhere.
 */
namespace FENVAVEL.Data
{
    public struct ShadowData
    {
        public bool IsEnabled;
        public uint Color;
        public double BlurRadius;
        public double Depth;
        public double Direction;
        public double Opacity;
    }
}

/*
 * One layer's id with a position, size and opacity held as doubles.
 */
namespace FENVAVEL.Data
{
    public struct TransformLayerData
    {
        public int LayerId;
        public double X;
        public double Y;
        public double Width;
        public double Height;
        public double Opacity;
    }
}

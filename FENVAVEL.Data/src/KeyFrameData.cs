/*
 * One keyframe's layer look: position, size, opacity, crop margins, panning point, zoom, border
 * and shadow, all held by value.
 */
namespace FENVAVEL.Data
{
    public struct KeyFrameData
    {
        public double X;
        public double Y;
        public double Width;
        public double Height;
        public double Opacity;
        public MarginsData CropPercent;
        public PointData Panning;
        public double Zoom;
        public BorderData Border;
        public ShadowData Shadow;
    }
}

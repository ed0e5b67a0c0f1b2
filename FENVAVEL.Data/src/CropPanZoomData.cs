/*
 * Mutable struct holding four crop edges plus pan offsets and a zoom factor.
 */
namespace FENVAVEL.Data
{
    public struct CropPanZoomData
    {
        /// <summary>
        /// Chaining to this() zeroes every auto-property first, which a struct constructor needs
        /// before assigning them; pan defaults to 0 and zoom to 1.
        /// </summary>
        public CropPanZoomData(double cropLeft, double cropTop, double cropRight, double cropBottom,
            double panningX = 0, double panningY = 0, double zoom = 1)
            : this()
        {
            CropLeft = cropLeft;
            CropTop = cropTop;
            CropRight = cropRight;
            CropBottom = cropBottom;
            PanningX = panningX;
            PanningY = panningY;
            Zoom = zoom;
        }

        /// <summary>
        /// Leaves all four crop edges at 0; default(CropPanZoomData) has Zoom 0, not 1.
        /// </summary>
        public CropPanZoomData(double panningX, double panningY, double zoom = 1) : this()
        {
            PanningX = panningX;
            PanningY = panningY;
            Zoom = zoom;
        }

        public double CropLeft { get; set; }
        public double CropTop { get; set; }
        public double CropRight { get; set; }
        public double CropBottom { get; set; }

        public double PanningX { get; set; }
        public double PanningY { get; set; }
        public double Zoom { get; set; }
    }
}

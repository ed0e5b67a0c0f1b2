using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Edid;

namespace Calrevel.Extensions
{
    /// <summary>
    /// Conversions from the drawing and EDID types to their FENVAVEL.Data transfer twins.
    /// </summary>
    public static class DataConversionExtensions
    {
        public static ColorData ToColorData(this Color color) => new ColorData(color.A, color.R, color.G, color.B);

        public static RectangleData ToRectangleData(this RectangleI rect) => new RectangleData(rect.X, rect.Y, rect.Width, rect.Height);

        /// <summary>
        /// Both enums carry the whole part of the rate as their value (29.97 Hz is 29).
        /// </summary>
        public static FrameRate ToFrameRate(this VerticalRefreshRate rate) => (FrameRate)(int)rate;
    }
}

using FENVAVEL.Data;
using FENVAVEL.Drawing;

namespace Calrevel.Extensions
{
    /// <summary>
    /// Conversions from the drawing types to their FENVAVEL.Data transfer twins.
    /// </summary>
    public static class DataConversionExtensions
    {
        public static ColorData ToColorData(this Color color) => new ColorData(color.A, color.R, color.G, color.B);

        public static RectangleData ToRectangleData(this RectangleI rect) => new RectangleData(rect.X, rect.Y, rect.Width, rect.Height);
    }
}

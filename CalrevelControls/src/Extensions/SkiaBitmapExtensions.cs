using System.Drawing;
using System.IO;
using SkiaSharp;

namespace Calrevel.Controls.Extensions
{
    public static class SkiaBitmapExtensions
    {
        /// <summary>
        /// A GDI+ copy of the Skia bitmap (through PNG, so transparency is kept).
        /// </summary>
        public static Bitmap ToBitmap(this SKBitmap skBitmap)
        {
            using var data = skBitmap.Encode(SKEncodedImageFormat.Png, 100);
            using var stream = new MemoryStream(data.ToArray());
            using var decoded = new Bitmap(stream);
            return new Bitmap(decoded);
        }
    }
}

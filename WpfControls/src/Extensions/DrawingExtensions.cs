/*
 * Extension methods that copy colors, points, sizes and rectangles between FENVAVEL.Drawing types
 * and the matching System.Drawing, WPF and SkiaSharp types. Each method builds a new value from
 * its argument's fields and keeps no state, so calls are independent and can run in any order.
 * Colors pass their four byte channels straight across. Geometry either widens to floating point
 * or narrows to integers, and the narrowing methods are where fractions are lost or overflow can
 * throw.
 */
using SkyS = SkiaSharp;

namespace WpfControls.Extensions
{
    /// <summary>
    /// Conversions between FENVAVEL.Drawing types and System.Drawing, WPF and SkiaSharp types. Integer
    /// results come either from Convert.ToInt32, which rounds, or from a cast, which truncates; the
    /// two can differ by one.
    /// </summary>
    public static class DrawingExtensions
    {
        public static FENVAVEL.Drawing.Color ToFENVAVELColor(this System.Drawing.Color color)
        {
            return new FENVAVEL.Drawing.Color(color.A, color.R, color.G, color.B);
        }

        public static System.Drawing.Color ToDrawingColor(this FENVAVEL.Drawing.Color color)
        {
            return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        public static FENVAVEL.Drawing.Color ToFENVAVELColor(this System.Windows.Media.Color color)
        {
            return new FENVAVEL.Drawing.Color(color.A, color.R, color.G, color.B);
        }

        public static System.Windows.Media.Color ToMediaColor(this FENVAVEL.Drawing.Color color)
        {
            return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        public static FENVAVEL.Drawing.Color ToFENVAVELColor(this SkyS.SKColor color)
        {
            // SKColor names its channels Alpha, Red, Green and Blue, and they are handed to the
            // FENVAVEL constructor alpha first, the same order the other ToFENVAVELColor overloads
            // use.
            return new FENVAVEL.Drawing.Color(color.Alpha, color.Red, color.Green, color.Blue);
        }

        public static SkyS.SKColor ToSKColor(this FENVAVEL.Drawing.Color color)
        {
            // The SKColor constructor takes red, green, blue and then alpha, so alpha moves from
            // first to last here; passing it first, as FromArgb expects, would shift every channel
            // and change both tint and transparency.
            return new SkyS.SKColor(color.R, color.G, color.B, color.A);
        }

        public static System.Drawing.Color ToDrawingColor(this SkyS.SKColor color)
        {
            return System.Drawing.Color.FromArgb(color.Alpha, color.Red, color.Green, color.Blue);
        }

        public static SkyS.SKColor ToSKColor(this System.Drawing.Color color)
        {
            // Same channel reordering as the FENVAVEL overload above, applied directly to a
            // System.Drawing color.
            return new SkyS.SKColor(color.R, color.G, color.B, color.A);
        }


        public static System.Drawing.Point ToDrawingPoint(this FENVAVEL.Drawing.Point point)
        {
            // Convert.ToInt32 rounds to the nearest integer and sends halves to the even
            // neighbour, so X 2.5 gives 2 and 3.5 gives 4; a NaN or a value outside the int range
            // throws OverflowException.
            return new System.Drawing.Point(System.Convert.ToInt32(point.X),
                System.Convert.ToInt32(point.Y));
        }
        
        public static FENVAVEL.Drawing.Point ToFENVAVELPoint(this System.Drawing.PointF point)
        {
            return new FENVAVEL.Drawing.Point(point.X, point.Y);
        }

        public static FENVAVEL.Drawing.PointI ToFENVAVELPointI(this System.Drawing.Point point)
        {
            return new FENVAVEL.Drawing.PointI(point.X, point.Y);
        }

        public static System.Drawing.PointF ToDrawingPointF(this FENVAVEL.Drawing.Point point)
        {
            // PointF stores float coordinates, so each value is converted to float and may lose
            // low-order digits.
            return new System.Drawing.PointF(System.Convert.ToSingle(point.X),
                System.Convert.ToSingle(point.Y));
        }


        
        public static FENVAVEL.Drawing.Point ToFENVAVELPoint(this System.Windows.Point point)
        {
            return new FENVAVEL.Drawing.Point(point.X, point.Y);
        }

        public static FENVAVEL.Drawing.PointI ToFENVAVELPointI(this System.Windows.Point point)
        {
            // Casting truncates toward zero, so a WPF point (2.9, -1.8) becomes (2, -1), whereas
            // ToDrawingPoint on the same values rounds to (3, -2).
            return new FENVAVEL.Drawing.PointI((int)point.X, (int)point.Y);
        }

        public static System.Windows.Point ToMediaPoint(FENVAVEL.Drawing.Point point)
        {
            return new System.Windows.Point(point.X, point.Y);
        }



        /// <summary>
        /// Width and Height go through Convert.ToInt32 as in ToDrawingPoint, so its rounding and
        /// overflow rules hold whenever the fields are not already integers.
        /// </summary>
        public static System.Drawing.Size ToDrawingSize(this FENVAVEL.Drawing.SizeI size)
        {
            return new System.Drawing.Size(System.Convert.ToInt32(size.Width),
                System.Convert.ToInt32(size.Height));
        }

        public static FENVAVEL.Drawing.Size ToFENVAVELSize(this System.Drawing.SizeF size)
        {
            return new FENVAVEL.Drawing.Size(size.Width, size.Height);
        }

        /// <summary>
        /// Keeps the same integer values as ToFENVAVELSizeI but yields FENVAVEL.Drawing.Size, the
        /// type that the float and double sizes also convert to.
        /// </summary>
        public static FENVAVEL.Drawing.Size ToFENVAVELSize(this System.Drawing.Size size)
        {
            return new FENVAVEL.Drawing.Size(size.Width, size.Height);
        }

        public static FENVAVEL.Drawing.SizeI ToFENVAVELSizeI(this System.Drawing.Size size)
        {
            return new FENVAVEL.Drawing.SizeI(size.Width, size.Height);
        }

        public static System.Drawing.SizeF ToDrawingSizeF(this FENVAVEL.Drawing.Size size)
        {
            return new System.Drawing.SizeF(System.Convert.ToSingle(size.Width), 
                System.Convert.ToSingle(size.Height));
        }

        
        public static FENVAVEL.Drawing.Size ToFENVAVELSize(this System.Windows.Size size)
        {
            return new FENVAVEL.Drawing.Size(size.Width, size.Height);
        }

        public static System.Windows.Size ToMediaSize(this FENVAVEL.Drawing.Size size)
        {
            // WPF Size throws ArgumentException for a negative width or height, so a FENVAVEL size
            // with a negative dimension cannot be converted here.
            return new System.Windows.Size(size.Width, size.Height);
        }

        public static System.Windows.Size ToMediaSize(this FENVAVEL.Drawing.SizeI size)
        {
            // The negative-dimension rule of WPF Size applies here as well.
            return new System.Windows.Size(size.Width, size.Height);
        }



        public static System.Drawing.Rectangle ToDrawingRectangle(this FENVAVEL.Drawing.RectangleI rectangle)
        {
            return new System.Drawing.Rectangle(rectangle.X, rectangle.Y,
                rectangle.Width, rectangle.Height);
        }

        public static System.Windows.Rect ToMediaRectangle(this FENVAVEL.Drawing.RectangleI rectangle)
        {
            // WPF Rect also throws ArgumentException for a negative width or height, while the
            // System.Drawing.Rectangle built by ToDrawingRectangle accepts them.
            return new System.Windows.Rect(rectangle.X, rectangle.Y,
                rectangle.Width, rectangle.Height);
        }

        public static FENVAVEL.Drawing.RectangleI ToFENVAVELRectangleI(this System.Windows.Rect rectangle)
        {
            // Truncating each field on its own turns Rect(1.7, 2.2, 3.9, 4.5) into (1, 2, 3, 4),
            // so the right edge moves from 5.6 to 4.
            return new FENVAVEL.Drawing.RectangleI((int)rectangle.X, (int)rectangle.Y,
                (int)rectangle.Width, (int)rectangle.Height);
        }

        public static FENVAVEL.Drawing.Rectangle ToFENVAVELRectangle(this System.Drawing.Rectangle rectangle)
        {
            return new FENVAVEL.Drawing.Rectangle(rectangle.X, rectangle.Y,
                rectangle.Width, rectangle.Height);
        }

        public static FENVAVEL.Drawing.RectangleI ToFENVAVELRectangleI(this System.Drawing.Rectangle rectangle)
        {
            return new FENVAVEL.Drawing.RectangleI(rectangle.X, rectangle.Y,
                rectangle.Width, rectangle.Height);
        }

        public static System.Drawing.Rectangle ToDrawingRectangle(this FENVAVEL.Drawing.Rectangle rectangle)
        {
            // Each field is rounded independently, so (0.5, 1.5, 2.5, 3.5) gives (0, 2, 2, 4);
            // edges follow from the rounded origin and size rather than being rounded themselves.
            return new System.Drawing.Rectangle(System.Convert.ToInt32(rectangle.X),
                System.Convert.ToInt32(rectangle.Y),
                System.Convert.ToInt32(rectangle.Width),
                System.Convert.ToInt32(rectangle.Height));
        }

        public static FENVAVEL.Drawing.Rectangle ToFENVAVELRectangle(this System.Drawing.RectangleF rectangle)
        {
            return new FENVAVEL.Drawing.Rectangle(rectangle.X, rectangle.Y,
                rectangle.Width, rectangle.Height);
        }

        public static System.Drawing.RectangleF ToDrawingRectangleF(this FENVAVEL.Drawing.Rectangle rectangle)
        {
            // RectangleF holds floats, so each field is converted to float precision.
            return new System.Drawing.RectangleF(System.Convert.ToSingle(rectangle.X),
                System.Convert.ToSingle(rectangle.Y),
                System.Convert.ToSingle(rectangle.Width),
                System.Convert.ToSingle(rectangle.Height));
        }


        public static FENVAVEL.Drawing.Rectangle ToFENVAVELRectangle(this System.Windows.Rect rectangle)
        {
            return new FENVAVEL.Drawing.Rectangle(rectangle.X, rectangle.Y,
                rectangle.Width, rectangle.Height);
        }

        public static System.Windows.Rect ToMediaRect(this FENVAVEL.Drawing.Rectangle rectangle)
        {
            // A negative width or height makes the WPF Rect constructor throw ArgumentException.
            return new System.Windows.Rect(rectangle.X, rectangle.Y,
                rectangle.Width, rectangle.Height);
        }

        public static FENVAVEL.Drawing.Rectangle ToFENVAVELRectangle(this System.Windows.Int32Rect rectangle)
        {
            // Int32Rect fields are integers, so copying them into the FENVAVEL rectangle loses
            // nothing.
            return new FENVAVEL.Drawing.Rectangle(rectangle.X, rectangle.Y,
                rectangle.Width, rectangle.Height);
        }

        

        public static System.Windows.Int32Rect ToMediaInt32Rect(this FENVAVEL.Drawing.Rectangle rectangle)
        {
            // Rounds each field as ToDrawingRectangle does; a NaN or out-of-range field throws
            // OverflowException before any Int32Rect is created.
            return new System.Windows.Int32Rect(System.Convert.ToInt32(rectangle.X),
                System.Convert.ToInt32(rectangle.Y),
                System.Convert.ToInt32(rectangle.Width),
                System.Convert.ToInt32(rectangle.Height));
        }
    }
}

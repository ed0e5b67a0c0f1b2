/*
 * Extension methods, all named Convert, that copy WPF Point, Size, Color and Rect values to and
 * from the matching System.Drawing types; the argument type picks the overload. Integer-to-double
 * directions and both color directions keep every value exactly, while the double-to-integer
 * directions drop fractions.
 */
using System.Windows;
using System.Windows.Media;

namespace WpfControls.Extensions
{
    public static class ConversionExtensions
    {
        // Point Conversions
        public static Point Convert(this System.Drawing.Point point)
        {
            return new Point(point.X, point.Y);
        }

        public static System.Drawing.Point Convert(this Point point)
        {
            // Casting truncates toward zero, so (2.9, -2.9) becomes (2, -2), and a round trip back
            // to WPF does not restore the fraction.
            return new System.Drawing.Point((int)point.X, (int)point.Y);
        }


        // Size conversions
        public static Size Convert(this System.Drawing.Size size)
        {
            return new Size(size.Width, size.Height);
        }

        public static System.Drawing.Size Convert(this Size size)
        {
            return new System.Drawing.Size((int)size.Width, (int)size.Height);
        }



        // Color Conversions
        public static System.Windows.Media.Color Convert(this System.Drawing.Color color)
        {
              return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        public static System.Drawing.Color Convert(this System.Windows.Media.Color color)
        {
            return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
        }



        // Rect/Rectangle conversions
        public static System.Drawing.Rectangle Convert(this Rect rect)
        {
            // Each field is truncated on its own, so Rect(0.6, 0, 0.6, 1) becomes Rectangle(0, 0,
            // 0, 1) even though the source spans up to 1.2.
            return new System.Drawing.Rectangle((int)rect.X, (int)rect.Y, 
                (int)rect.Width, (int)rect.Height);
        }

        public static Rect Convert(this System.Drawing.Rectangle rect)
        {
            return new Rect(rect.X, rect.Y, rect.Width, rect.Height);
        }
    }
}

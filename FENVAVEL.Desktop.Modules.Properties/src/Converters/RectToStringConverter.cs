/*
 * Converts a WPF Rect or a RectangleData to the text "x, y, width, height" and parses such text
 * back into whichever of the two types the binding targets. Unparseable or incomplete text becomes
 * an all-zero rectangle rather than an error.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using FENVAVEL.Data;

namespace FENVAVEL.Desktop.Modules.Properties.Converters
{
    public class RectToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Rect rectValue)
            {
                return string.Format("{0}, {1}, {2}, {3}", rectValue.X, rectValue.Y, rectValue.Width, rectValue.Height);
            }

            if (value is RectangleData ictValue)
            {
                return string.Format("{0}, {1}, {2}, {3}", ictValue.X, ictValue.Y, ictValue.Width, ictValue.Height);
            }

            // Any other source type yields UnsetValue, so the binding falls back to its
            // FallbackValue.
            return DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var rectValue = value?.ToString();

            var x = 0;
            var y = 0;
            var width = 0;
            var height = 0;

            if (!string.IsNullOrEmpty(rectValue))
            {
                // Commas and spaces both separate, and empty entries are dropped, so "1,2,3,4" and
                // "1, 2 3 4" both give four parts.
                var points = rectValue.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);

                // Any other number of parts leaves all four values at 0.
                if (points.Length == 4)
                {
                    // Only integers parse, so "1.5, 2, 3, 4" fails, and all four values are reset
                    // to 0 rather than keeping the ones read before the failure.
                    if (!int.TryParse(points[0], out x) ||
                        !int.TryParse(points[1], out y) ||
                        !int.TryParse(points[2], out width) ||
                        !int.TryParse(points[3], out height))
                    {
                        x = 0;
                        y = 0;
                        width = 0;
                        height = 0;
                    }
                }
            }

            if (targetType == typeof(Rect) || targetType == typeof(Rect?))
                return new Rect(x, y, width, height);

            if (targetType == typeof(RectangleData) || targetType == typeof(RectangleData?))
                return new RectangleData(x, y, width, height);

            // For any other target type, null is returned.
            return null;
        }
    }
}

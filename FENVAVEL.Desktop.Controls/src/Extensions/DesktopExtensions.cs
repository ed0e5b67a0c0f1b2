using System;
using System.Windows;

namespace FENVAVEL.Desktop.Extensions
{
    public static class IntExtensions
    {
        /// <summary>
        /// Spreadsheet-style column letters for a zero-based index: 0 is "A", 25 is "Z", 26 is "AA".
        /// </summary>
        public static string ToAlphaCoordinate(this int index)
        {
            string coordinate = string.Empty;
            for (int i = index + 1; i > 0; i = (i - 1) / 26)
                coordinate = (char)('A' + (i - 1) % 26) + coordinate;
            return coordinate;
        }
    }

    public static class VectorExtensions
    {
        public static Point ToPoint(this Vector vector)
        {
            return new Point(vector.X, vector.Y);
        }

        public static Vector Scale(this Vector vector, double scaleX, double scaleY)
        {
            return new Vector(vector.X * scaleX, vector.Y * scaleY);
        }
    }

    public static class PointExtensions
    {
        public static Vector ToVector(this Point point)
        {
            return new Vector(point.X, point.Y);
        }

        public static Point Scale(this Point point, double scaleX, double scaleY)
        {
            return new Point(point.X * scaleX, point.Y * scaleY);
        }
    }

    public static class RectExtensions
    {
        /// <summary>
        /// The part of the rectangle left after cropping each side by the given amount; a crop
        /// wider or taller than the rectangle leaves zero size.
        /// </summary>
        public static Rect ApplyCropping(this Rect rect, Thickness crop)
        {
            return new Rect(rect.X + crop.Left, rect.Y + crop.Top,
                Math.Max(0, rect.Width - crop.Left - crop.Right), Math.Max(0, rect.Height - crop.Top - crop.Bottom));
        }
    }
}

using System.Windows;

namespace FENVAVEL.Desktop.Extensions
{
    public static class DesktopExtensions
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

        public static Point ToPoint(this Vector vector)
        {
            return new Point(vector.X, vector.Y);
        }
    }
}

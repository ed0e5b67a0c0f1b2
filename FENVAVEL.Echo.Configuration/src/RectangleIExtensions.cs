using System;
using System.Collections.Generic;
using System.Linq;

using FENVAVEL.Drawing;

namespace FENVAVEL.Echo.Configuration
{
    public static class RectangleIExtensions
    {
        public static RectangleI ToRectangleI(this string rectString)
        {
            // Expects exactly "x,y,width,height" as integers; fewer than four parts or a
            // non-integer part throws.
            string[] parts = rectString.Split(',');
            var rect = new RectangleI(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]), int.Parse(parts[3]));
            return rect;
        }
        public static RectangleI GetBoundingRectangle(this IEnumerable<RectangleI> rectangles)
        {
            // Both a null and an empty sequence return RectangleI.Empty instead of throwing on
            // Min.
            if (rectangles == null || !rectangles.Any())
                return RectangleI.Empty;

            int minX = rectangles.Min(r => r.Left);
            int minY = rectangles.Min(r => r.Top);
            int maxX = rectangles.Max(r => r.Right);
            int maxY = rectangles.Max(r => r.Bottom);

            // For example (0,0,10,10) and (20,5,10,10) give (0,0,30,15).
            return new RectangleI(minX, minY, maxX - minX, maxY - minY);
        }

        /// <summary>
        /// Reads the crop rectangle's Left/Top/Right/Bottom as margins, not as a region; for
        /// example 100x100 at (0,0) cropped by (10,10,20,20) yields (10,10) with width
        /// 100-10-30=60, because Right is X+Width.
        /// </summary>
        public static RectangleI GetCroppedRectangle(this RectangleI rectangle, RectangleI crop)
        {
            // Calculate new X and Y positions
            int newX = rectangle.Left + crop.Left;
            int newY = rectangle.Top + crop.Top;

            // Calculate new width and height, subtracting cropped areas
            int newWidth = rectangle.Width - crop.Left - crop.Right;
            int newHeight = rectangle.Height - crop.Top - crop.Bottom;

            // Create and return the new cropped rectangle
            return new RectangleI(newX, newY, newWidth, newHeight);
        }

        /// <summary>
        /// Margins come from the thickness, so cropping 100x100 by 10 on every side yields 80x80 at
        /// (10,10). Nothing stops width or height from going negative.
        /// </summary>
        public static RectangleI GetCroppedRectangle(this RectangleI rectangle, ThicknessI crop)
        {
            // Calculate new X and Y positions
            int newX = rectangle.Left + crop.Left;
            int newY = rectangle.Top + crop.Top;

            // Calculate new width and height, subtracting cropped areas
            int newWidth = rectangle.Width - crop.Left - crop.Right;
            int newHeight = rectangle.Height - crop.Top - crop.Bottom;

            // Create and return the new cropped rectangle
            return new RectangleI(newX, newY, newWidth, newHeight);
        }

        /// <summary>
        /// Inverse of cropping by thickness: each side holds how far the cropped edge moved inward
        /// from the original.
        /// </summary>
        public static ThicknessI GetCropThicknessI(this RectangleI orig, RectangleI cropped)
        {
            return new ThicknessI(
                cropped.Left - orig.Left,
                cropped.Top - orig.Top,
                orig.Right - cropped.Right,
                orig.Bottom - cropped.Bottom
            );
        }

        /// <summary>
        /// Keeps the aspect ratio and centres the result; for example 1920x1080 into 1000x1000
        /// scales by 0.5208 to 1000x562 at y=218. A zero source width or height divides by zero and
        /// yields Infinity or NaN in double.
        /// </summary>
        public static RectangleI ScaleToFit(this RectangleI source, RectangleI target)
        {
            double scaleX = (double)target.Width / source.Width;
            double scaleY = (double)target.Height / source.Height;
            double scale = Math.Min(scaleX, scaleY);

            double scaledWidth = source.Width * scale;
            double scaledHeight = source.Height * scale;

            double x = target.X + (target.Width - scaledWidth) / 2;
            double y = target.Y + (target.Height - scaledHeight) / 2;

            // Truncation toward zero can leave the result a pixel short of the target.
            return new RectangleI((int)x, (int)y, (int)scaledWidth, (int)scaledHeight);
        }
        
        /// <summary>
        /// Gets an airspace rectangle for the output units placed at column X
        /// and row Y of the arrangement, scaled to the video frame activePixels
        /// </summary>
        /// <param name="sys"></param>
        /// <param name="outputUnits"></param>
        /// <param name="inputUnits"></param>
        /// <param name="arrangement"></param>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <param name="activePixels"></param>
        /// <returns></returns>
        public static RectangleI GetAorRectangle(this Configurator sys, RectangleI outputUnits, RectangleI inputUnits,  Size arrangement, int X, int Y, RectangleI activePixels)
        {
            //  X = col and Y = row in the table

            int areaX = (int)(X * (activePixels.Width / arrangement.Width));
            // One arrangement cell spans activePixels divided by the arrangement size; for example
            // 3840 wide across 2 columns makes X=1 start at 1920.
            int areaY = (int)(Y * (activePixels.Height / arrangement.Height));
            // Only outputUnits' size is used; its position and inputUnits do not affect the
            // result.
            int areaWidth = (int)(outputUnits.Width * (activePixels.Width / arrangement.Width));
            int areaHeight = (int)(outputUnits.Height * (activePixels.Height / arrangement.Height));

            return new RectangleI(areaX, areaY, areaWidth, areaHeight);
        }
    }
}

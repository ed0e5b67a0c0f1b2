using System.Collections.Generic;
using System.Linq;

using FENVAVEL.Drawing;

namespace Calrevel.Drawing
{
    /// <summary>
    /// A utility class written to collect rectangles and return a containing (outside) rectangle.
    /// </summary>
    public class RectUtils
    {
        /// <summary>
        /// Null gives Empty, while an empty sequence gives the overload's 0,0,0,0 result.
        /// </summary>
        public static RectangleI GetOutsideRect(IEnumerable<Common.PixelSpace> pixelSpaces)
        {
            if (pixelSpaces == null)
                return RectangleI.Empty;

            return GetOutsideRect(pixelSpaces.Select(p => p.Rect));
        }

        /// <summary>
        /// Description:
        /// The GetOutsideRect method is to return a containing (outside) rectangle.
        /// You pass it a collection of rectangles, and it returns a new rectangle whose
        /// left is the left of whichever rectangle is most to the left, the top is the
        /// top of whichever rectangle is most to the top, and the bottom and right extend to the
        /// bottom-most and right-most rectangle's boundaries.  See the example below.
        /// 
        /// Example:
        /// Lets say you have a collection of rectangles rectangles R1, R2, R3 which represent three buttons,
        /// and you want a rectangle that would contain all of those.
        /// 
        /// And your rectangles are as follows:
        ///  R1:          R2:          R3:
        ///  X=100;       X=50;        X=150;
        ///  Y=100;       Y=80;        Y=100;
        ///  Width=50;    Width=100;   Width=50;
        ///  Height=50;   Height=50;   Height=300;
        /// 
        /// Then the resulting rectangle would be as follows:
        ///  X=50;        //R2 is the left-most rectangle
        ///  Y=80;        //R2 is the top-most rectangle
        ///  Width=150;   //The resulting rectangle's right edge is at R3's right edge (200), minus
        ///  //the resulting rectangle's left edge (50) = 150
        ///  Height=320;  //R3's bottom (400) is the lowest, minus the resulting rectangle's top (80) = 320
        /// </summary>
        /// <param name="rects"></param>
        /// <returns></returns>
        public static RectangleI GetOutsideRect(IEnumerable<RectangleI> rects)
        {
            // Both checks and First enumerate the sequence, so a lazy source is run several times.
            if (rects == null || !rects.Any())
                return new RectangleI(0, 0, 0, 0);

            //Get the left, top, bottom and right bounds of all of the rectangles that the user passed in as parameters.
            RectangleI result = rects.First();
            var top = result.Top;
            var left = result.Left;
            var bottom = result.Bottom;
            var right = result.Right;

            foreach (RectangleI rect in rects)
            {
                if (rect.Top < top)
                    top = rect.Top;
                if (rect.Left < left)
                    left = rect.Left;
                if (rect.Bottom > bottom)
                    bottom = rect.Bottom;
                if (rect.Right > right)
                    right = rect.Right;
            }

            return new RectangleI(left, top, right - left, bottom - top);
        }

        /// <summary>
        /// This method determines whether two rectangles overlap each other.
        /// </summary>
        /// <param name="rect1">The first rectangle.</param>
        /// <param name="rect2">The second rectangle.</param>
        /// <returns>Returns true if the two rectangles overlap each other.</returns>
        public static bool RectanglesTouch(RectangleI rect1, RectangleI rect2)
        {
            // Edges that only touch do not count as an overlap, since each test uses >= or <=.
            if (rect1.Left >= rect2.Right)
                return false;

            if (rect1.Top >= rect2.Bottom)
                return false;

            if (rect1.Left + rect1.Width <= rect2.Left)
                return false;

            if (rect1.Top + rect1.Height <= rect2.Top)
                return false;

            return true;
        }

        /// <summary>
        /// This method determines whether a point is in a rectangle.
        /// </summary>
        /// <param name="r">The rectangle.</param>
        /// <param name="p">The point.</param>
        /// <returns>Returns true if the point is equal to any point within the rectangle.</returns>
        public static bool PointInRectangle(Rectangle r, Point p)
        {
            // Right and Bottom are inclusive here, so a point on the far edge counts as inside.
            if (p.X >= r.Left && p.Y >= r.Top && p.X <= r.Right && p.Y <= r.Bottom)
                return true;

            return false;
        }
    }
}

/*
 * An integer rectangle given by its origin and size, with value equality and matching == and !=
 * operators.
 */
using System;

namespace FENVAVEL.Data
{
    [Serializable]
    public struct RectangleData
    {
        /// <summary>
        /// The default value with every field zero.
        /// </summary>
        public static readonly RectangleData Empty = new RectangleData();

        public int X;
        public int Y;
        public int Width;
        public int Height;

        public RectangleData(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public bool IsEmptyArea
        {
            // True when either dimension is zero, whatever X and Y are. A negative width or height
            // does not count as empty.
            get { return (Width == 0 || Height == 0); }
        }

        public override bool Equals(object obj)
        {
            return (obj is RectangleData other
                    && X == other.X
                    && Y == other.Y
                    && Width == other.Width
                    && Height == other.Height);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Combines the four fields with a seed and a multiplier. Overflow wraps inside
                // unchecked, so the hash differs for rectangles that differ in any field but may
                // still collide.
                int hash = 466501756;
                hash = hash * -1521134295 + X.GetHashCode();
                hash = hash * -1521134295 + Y.GetHashCode();
                hash = hash * -1521134295 + Width.GetHashCode();
                hash = hash * -1521134295 + Height.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// Routes through the static object.Equals, which boxes both values and reaches the
        /// overridden Equals above.
        /// </summary>
        public static bool operator ==(RectangleData left, RectangleData right) => Equals(left, right);

        public static bool operator !=(RectangleData left, RectangleData right) => !Equals(left, right);
    }
}

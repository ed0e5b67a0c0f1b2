/*
 * Axis-aligned rectangle in doubles whose edges and centre are computed from X, Y, Width and
 * Height on every read. Intersect, IntersectsWith and Contains compare those edges, and equality
 * is exact per field.
 */
namespace FENVAVEL.Drawing;

/// <summary>
/// Rectangle in double coordinates: X/Y is the top-left corner, Right = X + Width and
/// Bottom = Y + Height.
/// </summary>
[Serializable]
public struct Rectangle : IEquatable<Rectangle>
{
	public static readonly Rectangle Empty = default;

	public double X;
	public double Y;
	public double Width;
	public double Height;

	public Rectangle(double x, double y, double width, double height)
	{
		X = x;
		Y = y;
		Width = width;
		Height = height;
	}

	public readonly double Left => X;
	public readonly double Top => Y;
	public readonly double Right => X + Width;
	public readonly double Bottom => Y + Height;
	public readonly Point Center => new(X + Width / 2, Y + Height / 2);

	/// <summary>
	/// The common area of both rectangles; Empty when they do not overlap.
	/// </summary>
	public static Rectangle Intersect(Rectangle a, Rectangle b)
	{
		double left = Math.Max(a.Left, b.Left);
		double top = Math.Max(a.Top, b.Top);
		double right = Math.Min(a.Right, b.Right);
		double bottom = Math.Min(a.Bottom, b.Bottom);
		// Edges that only touch give no area: (0,0,10,10) with (10,0,5,5) gives left 10 and right
		// 10, so Empty is returned rather than a zero-width rectangle.
		return right <= left || bottom <= top ? Empty : new Rectangle(left, top, right - left, bottom - top);
	}

	/// <summary>
	/// Strict comparisons match Intersect, so the two rectangles in that example do not intersect
	/// either.
	/// </summary>
	public readonly bool IntersectsWith(Rectangle rect)
		=> rect.X < Right && X < rect.Right && rect.Y < Bottom && Y < rect.Bottom;

	/// <summary>
	/// Inclusive on every edge, so a rectangle contains itself and any inner rectangle that shares
	/// part of its border.
	/// </summary>
	public readonly bool Contains(Rectangle rect)
		=> X <= rect.X && rect.Right <= Right && Y <= rect.Y && rect.Bottom <= Bottom;

	/// <summary>
	/// Exact double comparison: coordinates that differ only by rounding make rectangles unequal.
	/// </summary>
	public readonly bool Equals(Rectangle other) => X == other.X && Y == other.Y && Width == other.Width && Height == other.Height;
	public override readonly bool Equals(object obj) => obj is Rectangle other && Equals(other);
	public override readonly int GetHashCode() => HashCode.Combine(X, Y, Width, Height);
	public static bool operator ==(Rectangle a, Rectangle b) => a.Equals(b);
	public static bool operator !=(Rectangle a, Rectangle b) => !a.Equals(b);
}

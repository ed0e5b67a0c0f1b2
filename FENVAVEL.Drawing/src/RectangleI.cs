namespace FENVAVEL.Drawing;

/// <summary>
/// Integer rectangle: X/Y is the top-left corner, Right and Bottom are exclusive (X + Width,
/// Y + Height). ToString gives "x,y,w,h", the form read back by the configuration files.
/// </summary>
[Serializable]
public struct RectangleI : IEquatable<RectangleI>
{
	public static readonly RectangleI Empty = default;

	public int X;
	public int Y;
	public int Width;
	public int Height;

	public RectangleI(int x, int y, int width, int height)
	{
		X = x;
		Y = y;
		Width = width;
		Height = height;
	}

	public RectangleI(PointI location, SizeI size) : this(location.X, location.Y, size.Width, size.Height) { }

	public RectangleI(SizeI size) : this(0, 0, size.Width, size.Height) { }

	public readonly int Left => X;
	public readonly int Top => Y;
	public readonly int Right => X + Width;
	public readonly int Bottom => Y + Height;

	public PointI Location
	{
		readonly get => new(X, Y);
		set { X = value.X; Y = value.Y; }
	}

	public SizeI Size
	{
		readonly get => new(Width, Height);
		set { Width = value.Width; Height = value.Height; }
	}

	public readonly PointI Center => new(X + Width / 2, Y + Height / 2);

	public readonly bool IsEmpty => X == 0 && Y == 0 && Width == 0 && Height == 0;

	/// <summary>
	/// The common area of all the rectangles; Empty when they do not all overlap.
	/// </summary>
	public static RectangleI Intersect(params IEnumerable<RectangleI> rectangles)
	{
		bool first = true;
		int left = 0, top = 0, right = 0, bottom = 0;
		foreach (RectangleI r in rectangles)
		{
			if (first)
			{
				(left, top, right, bottom) = (r.Left, r.Top, r.Right, r.Bottom);
				first = false;
				continue;
			}

			left = Math.Max(left, r.Left);
			top = Math.Max(top, r.Top);
			right = Math.Min(right, r.Right);
			bottom = Math.Min(bottom, r.Bottom);
		}

		if (first || right <= left || bottom <= top) return Empty;
		return new RectangleI(left, top, right - left, bottom - top);
	}

	/// <summary>
	/// The smallest rectangle holding all the rectangles; Empty for none.
	/// </summary>
	public static RectangleI Union(params IEnumerable<RectangleI> rectangles)
	{
		bool first = true;
		int left = 0, top = 0, right = 0, bottom = 0;
		foreach (RectangleI r in rectangles)
		{
			if (first)
			{
				(left, top, right, bottom) = (r.Left, r.Top, r.Right, r.Bottom);
				first = false;
				continue;
			}

			left = Math.Min(left, r.Left);
			top = Math.Min(top, r.Top);
			right = Math.Max(right, r.Right);
			bottom = Math.Max(bottom, r.Bottom);
		}

		return first ? Empty : new RectangleI(left, top, right - left, bottom - top);
	}

	/// <summary>
	/// Scales position and size in place; fractions are truncated. Returns the scaled rectangle.
	/// </summary>
	public static RectangleI Scale(ref RectangleI rectangle, double scaleFactor)
	{
		rectangle.Scale(scaleFactor);
		return rectangle;
	}

	public void Scale(double scaleFactor)
	{
		X = (int)(X * scaleFactor);
		Y = (int)(Y * scaleFactor);
		Width = (int)(Width * scaleFactor);
		Height = (int)(Height * scaleFactor);
	}

	public readonly bool IntersectsWith(RectangleI rect)
		=> rect.X < Right && X < rect.Right && rect.Y < Bottom && Y < rect.Bottom;

	public readonly bool Contains(RectangleI rect)
		=> X <= rect.X && rect.Right <= Right && Y <= rect.Y && rect.Bottom <= Bottom;

	public readonly bool Contains(PointI point)
		=> X <= point.X && point.X < Right && Y <= point.Y && point.Y < Bottom;

	/// <summary>
	/// Grows every side by the amounts given (negative values shrink).
	/// </summary>
	public void Inflate(int width, int height)
	{
		X -= width;
		Y -= height;
		Width += 2 * width;
		Height += 2 * height;
	}

	public void Offset(PointI offset)
	{
		X += offset.X;
		Y += offset.Y;
	}

	public void SetLocation(PointI location) => Location = location;

	/// <summary>
	/// Returns this rectangle with the thickness taken off each side.
	/// </summary>
	public readonly RectangleI Crop(ThicknessI crop)
		=> new(X + crop.Left, Y + crop.Top, Width - crop.Left - crop.Right, Height - crop.Top - crop.Bottom);

	public readonly bool Equals(RectangleI other) => X == other.X && Y == other.Y && Width == other.Width && Height == other.Height;
	public override readonly bool Equals(object obj) => obj is RectangleI other && Equals(other);
	public override readonly int GetHashCode() => HashCode.Combine(X, Y, Width, Height);
	public static bool operator ==(RectangleI a, RectangleI b) => a.Equals(b);
	public static bool operator !=(RectangleI a, RectangleI b) => !a.Equals(b);

	public override readonly string ToString() => $"{X},{Y},{Width},{Height}";
}

/*
 * Integer point with value equality through IEquatable, == and a hash of both coordinates. Empty
 * is default(PointI), so any point at (0, 0) equals Empty and reports IsEmpty.
 */
namespace FENVAVEL.Drawing;

[Serializable]
public struct PointI : IEquatable<PointI>
{
	public static readonly PointI Empty = default;

	public int X;
	public int Y;

	public PointI(int x, int y)
	{
		X = x;
		Y = y;
	}

	public readonly bool IsEmpty => X == 0 && Y == 0;

	public readonly bool Equals(PointI other) => X == other.X && Y == other.Y;
	public override readonly bool Equals(object obj) => obj is PointI other && Equals(other);
	public override readonly int GetHashCode() => HashCode.Combine(X, Y);
	public static bool operator ==(PointI a, PointI b) => a.Equals(b);
	public static bool operator !=(PointI a, PointI b) => !a.Equals(b);

}

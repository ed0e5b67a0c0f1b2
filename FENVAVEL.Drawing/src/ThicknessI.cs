/*
 * Four integer side amounts with value equality; None is the all-zero default.
 */
namespace FENVAVEL.Drawing;

/// <summary>
/// Whole-pixel amounts for each side of a rectangle, e.g. a crop.
/// </summary>
[Serializable]
public struct ThicknessI : IEquatable<ThicknessI>
{
	/// <summary>
	/// Because None is default, new ThicknessI() equals None.
	/// </summary>
	public static readonly ThicknessI None = default;

	public int Left;
	public int Top;
	public int Right;
	public int Bottom;

	public ThicknessI(int left, int top, int right, int bottom)
	{
		Left = left;
		Top = top;
		Right = right;
		Bottom = bottom;
	}

	/// <summary>
	/// All four sides must match, so (1,0,0,0) and (0,0,0,1) differ; the hash combines the sides in
	/// the same order.
	/// </summary>
	public readonly bool Equals(ThicknessI other) => Left == other.Left && Top == other.Top && Right == other.Right && Bottom == other.Bottom;
	public override readonly bool Equals(object obj) => obj is ThicknessI other && Equals(other);
	public override readonly int GetHashCode() => HashCode.Combine(Left, Top, Right, Bottom);
	public static bool operator ==(ThicknessI a, ThicknessI b) => a.Equals(b);
	public static bool operator !=(ThicknessI a, ThicknessI b) => !a.Equals(b);
}

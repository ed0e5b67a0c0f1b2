/*
 * Integer width and height with value equality through IEquatable, == and a combined hash.
 */
namespace FENVAVEL.Drawing;

[Serializable]
public struct SizeI : IEquatable<SizeI>
{
	public static readonly SizeI Empty = default;

	public int Width;
	public int Height;

	public SizeI(int width, int height)
	{
		Width = width;
		Height = height;
	}

	/// <summary>
	/// True only for 0 by 0; a size such as 0 by 5 is not empty here even though it covers no area.
	/// </summary>
	public readonly bool IsEmpty => Width == 0 && Height == 0;

	public readonly bool Equals(SizeI other) => Width == other.Width && Height == other.Height;
	public override readonly bool Equals(object obj) => obj is SizeI other && Equals(other);
	public override readonly int GetHashCode() => HashCode.Combine(Width, Height);
	public static bool operator ==(SizeI a, SizeI b) => a.Equals(b);
	public static bool operator !=(SizeI a, SizeI b) => !a.Equals(b);

}

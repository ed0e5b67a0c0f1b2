namespace FENVAVEL.Drawing;
/// <summary>
/// Where a border's thickness sits relative to the edge of its object.
/// </summary>
public enum Side
{
	/// <summary>
	/// Border is inside the boundaries of the object.
	/// </summary>
	Inside,
	/// <summary>
	/// Border is outside the boundaries of the object.
	/// </summary>
	Outside,
	/// <summary>
	/// Border is centered so half the thickness rests inside the object's boundaries, while the
	/// other half remains outside it.
	/// </summary>
	BothSides
}

namespace FENVAVEL.Drawing;

/// <summary>
/// How IAlignmentTool lines up rectangles against a reference rectangle.
/// </summary>
public enum AlignmentType
{
	/// <summary>
	/// Aligns the left-hand edges of each rectangle with the left-hand edge of the target/reference rectangle
	/// </summary>
	Left,

	/// <summary>
	/// Aligns the right-hand edges of each rectangle with the right-hand edge of the target/reference rectangle
	/// </summary>
	Right,

	/// <summary>
	/// Aligns the top edges of each rectangle with the top edge of the target/reference rectangle
	/// </summary>
	Top,

	/// <summary>
	/// Aligns the bottom edges of each rectangle with the bottom edge of the target/reference rectangle
	/// </summary>
	Bottom,

	/// <summary>
	/// Aligns each rectangle's horizontal center with the horizontal center of the target/reference rectangle
	/// </summary>
	HorizontalCenter,

	/// <summary>
	/// Aligns each rectangle's vertical center with the vertical center of the target/reference rectangle
	/// </summary>
	VerticalCenter,

	/// <summary>
	/// Aligns each rectangle's center with the center of the target/reference rectangle
	/// </summary>
	Center
}

/// <summary>
/// Aligns the rectangles in the given array to the reference rectangle.
/// </summary>
public interface IAlignmentTool
{
	/// <summary>
	/// Aligns the specified rectangles to a target/reference rectangle
	/// </summary>
	/// <param name="alignment">Alignment type</param>
	/// <param name="reference">Target/Reference rectangle</param>
	/// <param name="rectangles">Rectangles to align</param>
	void Align(AlignmentType alignment, Rectangle reference, Rectangle[] rectangles);
}

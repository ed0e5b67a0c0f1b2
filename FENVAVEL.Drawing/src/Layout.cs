using System.Diagnostics.CodeAnalysis;

namespace FENVAVEL.Drawing;

/// <summary>
/// Records how a layout overflowed its template, which in turn tells what its Bounds property
/// holds.
/// </summary>
public enum Orientation
{
	/// <summary>
	/// No orientation, typically this means there was no overflow and the plane could fit all objects snugly,
	/// in this case the plane will have the exact dimensions required to fit the objects
	/// </summary>
	None,
	/// <summary>
	/// Horizontal is when the overflow was on the x axis, so the objects didn't fit inside the initial template
	/// and instead had to create a space such that it can fit accommodate both.
	/// In this case GetBounds would return the biggest bounds on the Bounds property.
	/// </summary>
	Horizontal,
	/// <summary>
	/// Vertical is the same as horizontal, but what changed was the Bounds property, which is now the smallest bounds
	/// </summary>
	Vertical,
	/// <summary>
	/// Both orientation indicates that the layout was completely full, this is the second template of the tool,
	/// its equivalent to the "move" command in windows.
	/// In this case the Bounds property is the same as the objects array.
	/// </summary>
	Both
}

/// <summary>
/// Chooses which size, if any, every rectangle takes when a layout tool arranges a selection.
/// </summary>
public enum LayoutResizingMode
{
	/// <summary>
	/// No resizing. This is the default mode.
	/// </summary>
	None,
	/// <summary>
	/// The layout tool will use the size of the first rectangle to resize all other rectangles when arranging a selection.
	/// </summary>
	First,
	/// <summary>
	/// The layout tool will use the smalled rectangle to resize all other rectangles when arranging a selection.
	/// </summary>
	Smallest,
	/// <summary>
	/// The layout tool will use the largest rectangle to resize all other rectangles rectangles arranging a selection.
	/// </summary>
	Largest,
	/// <summary>
	/// The layout tool will use the clip area to resize all rectangles when arranging a selection.
	/// </summary>
	FitToClipArea
}

/// <summary>
/// Arranges or spreads rectangles in place within the given arrays.
/// </summary>
public interface ILayoutTool
{
	void Arrange(LayoutOptions options, Rectangle[] rectangles);
	/// <summary>
	/// Spacing values are whole units, although the rectangles themselves use double coordinates.
	/// </summary>
	void ArrangeSnappedToHorizontalSpacing(LayoutOptions options, Rectangle[] rectangles, int horizontalSpacing, int verticalSpacing);
	void DistributeHorizontally(Rectangle[] rectangles);
	void DistributeVertically(Rectangle[] rectangles);
}

/*
 * Names six text positions; TopLeft, valued 0, is the enum's default value.
 */
namespace FENVAVEL.Drawing;
public enum TextPosition
{
	TopLeft,
	TopRight,
	TopCenter,
	BottomLeft,
	BottomRight,
	BottomCenter
}

/*
 * Serializable width and height in doubles, with no members beyond its fields.
 */
namespace FENVAVEL.Drawing;

[Serializable]
public struct Size
{
	public double Width;
	public double Height;

	public Size(double width, double height)
	{
		Width = width;
		Height = height;
	}
}

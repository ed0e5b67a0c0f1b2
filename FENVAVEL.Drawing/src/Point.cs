/*
 * Serializable pair of double coordinates with no members beyond its fields.
 */
namespace FENVAVEL.Drawing;

[Serializable]
public struct Point
{
	public double X;
	public double Y;

	public Point(double x, double y)
	{
		X = x;
		Y = y;
	}
}

namespace FENVAVEL.Drawing;

/// <summary>
/// Moves each rectangle so that the edge or center the alignment names lines up with the reference's;
/// sizes stay. Horizontal center lines up the centers' X, vertical center their Y.
/// </summary>
public class AlignmentTool : IAlignmentTool
{
	public void Align(AlignmentType alignment, Rectangle reference, Rectangle[] rectangles)
	{
		if (rectangles == null) return;
		for (int i = 0; i < rectangles.Length; i++)
		{
			Rectangle r = rectangles[i];
			switch (alignment)
			{
				case AlignmentType.Left: r.X = reference.Left; break;
				case AlignmentType.Right: r.X = reference.Right - r.Width; break;
				case AlignmentType.Top: r.Y = reference.Top; break;
				case AlignmentType.Bottom: r.Y = reference.Bottom - r.Height; break;
				case AlignmentType.HorizontalCenter: r.X = reference.Center.X - r.Width / 2; break;
				case AlignmentType.VerticalCenter: r.Y = reference.Center.Y - r.Height / 2; break;
				case AlignmentType.Center:
					r.X = reference.Center.X - r.Width / 2;
					r.Y = reference.Center.Y - r.Height / 2;
					break;
			}
			rectangles[i] = r;
		}
	}
}

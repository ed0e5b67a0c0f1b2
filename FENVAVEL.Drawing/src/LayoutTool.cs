namespace FENVAVEL.Drawing;

/// <summary>
/// Arranges rectangles row by row from the clip area's corner, options.Columns to a row (or
/// enough columns for options.Rows, or one row when neither is set). Each axis first takes the
/// size its resizing mode picks; a row is as high as its tallest rectangle.
/// </summary>
public class LayoutTool : ILayoutTool
{
	public void Arrange(LayoutOptions options, Rectangle[] rectangles)
		=> Arrange(options, rectangles, options.Spacing, options.Spacing, false);

	/// <summary>As Arrange, but each next left edge is rounded up to a multiple of horizontalSpacing.</summary>
	public void ArrangeSnappedToHorizontalSpacing(LayoutOptions options, Rectangle[] rectangles, int horizontalSpacing, int verticalSpacing)
		=> Arrange(options, rectangles, horizontalSpacing, verticalSpacing, horizontalSpacing > 0);

	private static void Arrange(LayoutOptions options, Rectangle[] rectangles, int horizontalSpacing, int verticalSpacing, bool snap)
	{
		if (rectangles == null || rectangles.Length == 0) return;
		int columns = options.Columns > 0 ? options.Columns : options.Rows > 0 ? (rectangles.Length + options.Rows - 1) / options.Rows : rectangles.Length;
		int rows = (rectangles.Length + columns - 1) / columns;
		double? width = PickSize(options.WidthResizingMode, rectangles.Select(r => r.Width), (options.ClipArea.Width - horizontalSpacing * (columns - 1)) / columns);
		double? height = PickSize(options.HeightResizingMode, rectangles.Select(r => r.Height), (options.ClipArea.Height - verticalSpacing * (rows - 1)) / rows);

		double x = options.ClipArea.X, y = options.ClipArea.Y, rowHeight = 0;
		for (int i = 0; i < rectangles.Length; i++)
		{
			if (i > 0 && i % columns == 0)
			{
				x = options.ClipArea.X;
				y += rowHeight + verticalSpacing;
				rowHeight = 0;
			}
			Rectangle r = rectangles[i];
			r.Width = width ?? r.Width;
			r.Height = height ?? r.Height;
			r.X = x;
			r.Y = y;
			rectangles[i] = r;
			x += r.Width + horizontalSpacing;
			if (snap)
				x = Math.Ceiling(x / horizontalSpacing) * horizontalSpacing;
			rowHeight = Math.Max(rowHeight, r.Height);
		}
	}

	/// <summary>
	/// The leftmost and rightmost rectangles stay; the others move so the gaps between all of them are equal.
	/// </summary>
	public void DistributeHorizontally(Rectangle[] rectangles)
		=> Distribute(rectangles, r => r.X, r => r.Width, (ref Rectangle r, double v) => r.X = v);

	public void DistributeVertically(Rectangle[] rectangles)
		=> Distribute(rectangles, r => r.Y, r => r.Height, (ref Rectangle r, double v) => r.Y = v);

	private delegate void Setter(ref Rectangle rectangle, double value);

	private static void Distribute(Rectangle[] rectangles, Func<Rectangle, double> start, Func<Rectangle, double> size, Setter set)
	{
		if (rectangles == null || rectangles.Length < 3) return;
		int[] order = Enumerable.Range(0, rectangles.Length).OrderBy(i => start(rectangles[i])).ToArray();
		Rectangle last = rectangles[order[order.Length - 1]];
		double first = start(rectangles[order[0]]);
		double gap = (start(last) + size(last) - first - rectangles.Sum(size)) / (rectangles.Length - 1);
		double position = first;
		foreach (int i in order)
		{
			set(ref rectangles[i], position);
			position += size(rectangles[i]) + gap;
		}
	}

	private static double? PickSize(LayoutResizingMode mode, IEnumerable<double> sizes, double clipSize) => mode switch
	{
		LayoutResizingMode.First => sizes.First(),
		LayoutResizingMode.Smallest => sizes.Min(),
		LayoutResizingMode.Largest => sizes.Max(),
		LayoutResizingMode.FitToClipArea => clipSize,
		_ => null
	};
}

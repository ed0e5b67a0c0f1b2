/*
 * Maps an AlignAction onto the AlignmentType of the same name.
 */
using FENVAVEL.Drawing;

namespace FENVAVEL.Desktop.Contracts.Services.VideoProcessing
{
	public static class AlignActionExtensions
	{
		public static AlignmentType MapToAlignmentType(this AlignAction action)
		{
			// Left is the fallback, so any AlignAction value not matched by a case below,
			// including an undefined cast integer, maps to AlignmentType.Left.
			AlignmentType alignmentType = AlignmentType.Left;
			switch (action)
			{
				case AlignAction.Left:
					alignmentType = AlignmentType.Left;
					break;
				case AlignAction.Right:
					alignmentType = AlignmentType.Right;
					break;
				case AlignAction.Top:
					alignmentType = AlignmentType.Top;
					break;
				case AlignAction.Bottom:
					alignmentType = AlignmentType.Bottom;
					break;
				case AlignAction.HorizontalCenter:
					alignmentType = AlignmentType.HorizontalCenter;
					break;
				case AlignAction.VerticalCenter:
					alignmentType = AlignmentType.VerticalCenter;
					break;
			}

			return alignmentType;
		}
	}
}

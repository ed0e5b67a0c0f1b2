/*
 * Declares the window alignment effects, marked serializable, and the horizontal and vertical
 * resize choices used when aligning layers.
 */
using System;

namespace Calrevel.Common
{
	[Serializable]
	public enum AlignmentEffect
	{
		/// <summary>
		/// Only SwapWindows is pinned to 0, and every later effect takes the next integer in order.
		/// Inserting a member therefore renumbers every effect after it.
		/// </summary>
		SwapWindows				= 0,
		AlignLeft,
		AlignCenter,
		AlignRight,
		AlignTop,
		AlignMiddle,
		AlignBottom,
		SnapRight,
		SnapLeft,
		SnapTop,
		SnapBottom,
		SizeToDisplayWidth,
		SizeToDisplayHeight,
		MakeSameWidth,
		MakeSameHeight,
		MakeHorizontalEqual,
		HorizontalIncrement,
		HorizontalDecrement,
		RemoveHorizontalSpacing,
		MakeVerticallyEqual,
		VerticalIncrement,
		VerticalDecrement,
		RemoveVerticalSpacing,
		StackHorizontal,
		StackVertical,
		CenterHorizontal,
		CenterVertical,
		StackGrid
	}

	public enum LayerAlignmentHResizing
	{
		FirstLayer				= 0,
		SmallestLayer,
		LargestLayer,
		FitToPixelSpace
	}

	public enum LayerAlignmentVResizing
	{
		None					= 0,
		SmallestAR,
		LargestAR,
		FitToPixelSpace
	}
}

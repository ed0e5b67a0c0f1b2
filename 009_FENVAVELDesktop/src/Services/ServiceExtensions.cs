using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Contracts.Services.VideoProcessing;
using FENVAVEL.Drawing;
using FENVAVEL.Drawing.TestPatterns;
using FENVAVEL.Logging;

using Color = FENVAVEL.Drawing.Color;
using Rectangle = FENVAVEL.Drawing.Rectangle;
using RectangleI = FENVAVEL.Drawing.RectangleI;
using ILogger = FENVAVEL.Logging.ILogger;

namespace FENVAVEL.Desktop.Services;

public static class ServiceExtensions
{
	private static ILogger _logger = ILoggerFactory.CreateLogger("ServiceExtensions");

	public static VideoPortId ToVideoPortId(this VideoPortIdModel videoPortId) => new VideoPortId(videoPortId.FrameId, videoPortId.Port);
	public static VideoPortIdModel ToVideoPortIdModel(this VideoPortId videoPortId) => new VideoPortIdModel(videoPortId.FrameId, videoPortId.Port);

	public static Rectangle MapToDrawingRectangle(this Rect rect) => new Rectangle(rect.X, rect.Y, rect.Width, rect.Height);
	public static Rectangle MapToDrawingRectangle(this RectangleData rectangleData) => new Rectangle(rectangleData.X, rectangleData.Y, rectangleData.Width, rectangleData.Height);
	/// <summary>
	/// Zero width or zero height counts as empty.
	/// </summary>
	public static bool IsEmptyArea(this Rectangle rectangle) => rectangle.Width == 0 || rectangle.Height == 0;
	public static bool IsEmptyArea(this RectangleI rectangle) => rectangle.Width == 0 || rectangle.Height == 0;
	/// <summary>
	/// Returns the smallest rectangle enclosing every input; null or empty input gives Rect.Empty.
	/// Example: (0,0,10,10) and (5,5,10,20) give (0,0,15,25).
	/// </summary>
	public static Rect GetBounds(this IEnumerable<Rect> rectangles)
	{
		if (rectangles == null || !rectangles.Any()) return Rect.Empty;
		// Seeded with extreme values so the first rectangle always replaces them.
		var left = double.MaxValue;
		var top = double.MaxValue;
		var right = double.MinValue;
		var bottom = double.MinValue;
		foreach (var rectangle in rectangles)
		{
			if (rectangle.Left < left) left = rectangle.Left;
			if (rectangle.Top < top) top = rectangle.Top;
			if (rectangle.Right > right) right = rectangle.Right;
			if (rectangle.Bottom > bottom) bottom = rectangle.Bottom;
		}

		return new Rect(left, top, right - left, bottom - top);
	}
	/// <summary>
	/// Values with no case log a warning and map to none.
	/// </summary>
	public static LayoutResizingMode MapToLayoutResizingMode(this global::Calrevel.Common.LayerAlignmentHResizing hResizing)
	{
		LayoutResizingMode layoutResizingMode = LayoutResizingMode.none;
		switch (hResizing)
		{
			case global::Calrevel.Common.LayerAlignmentHResizing.Pixel1X: layoutResizingMode = LayoutResizingMode.pixel1x; break;
			case global::Calrevel.Common.LayerAlignmentHResizing.Fit: layoutResizingMode = LayoutResizingMode.fit; break;
			case global::Calrevel.Common.LayerAlignmentHResizing.Fill: layoutResizingMode = LayoutResizingMode.fill; break;
			case global::Calrevel.Common.LayerAlignmentHResizing.FitHorizontally: layoutResizingMode = LayoutResizingMode.fitH; break;
			default: _logger.Warn($"Unable to map {nameof(global::Calrevel.Common.LayerAlignmentHResizing)} value ({hResizing}) to a value of {nameof(LayoutResizingMode)}"); break;
		}

		return layoutResizingMode;
	}
	/// <summary>
	/// Values with no case log a warning and map to none.
	/// </summary>
	public static LayoutResizingMode MapToLayoutResizingMode(this global::Calrevel.Common.LayerAlignmentVResizing vResizing)
	{
		LayoutResizingMode layoutResizingMode = LayoutResizingMode.none;
		switch (vResizing)
		{
			// Pixel1X maps to none here, while the horizontal mapping maps it to pixel1x.
			case global::Calrevel.Common.LayerAlignmentVResizing.Pixel1X: layoutResizingMode = LayoutResizingMode.none; break;
			case global::Calrevel.Common.LayerAlignmentVResizing.Fit: layoutResizingMode = LayoutResizingMode.fit; break;
			case global::Calrevel.Common.LayerAlignmentVResizing.Fill: layoutResizingMode = LayoutResizingMode.fill; break;
			// FitVertically maps to fitH.
			case global::Calrevel.Common.LayerAlignmentVResizing.FitVertically: layoutResizingMode = LayoutResizingMode.fitH; break;
			default: _logger.Warn($"Unable to map {nameof(global::Calrevel.Common.LayerAlignmentVResizing)} value ({vResizing}) to a value of {nameof(LayoutResizingMode)}"); break;
		}

		return layoutResizingMode;
	}

	/// <summary>
	/// Unmapped actions log a warning and fall back to top, the same result as AlignAction.Top.
	/// </summary>
	public static AlignmentType MapToAlignmentType(this AlignAction action)
	{
		AlignmentType alignmentType = AlignmentType.top;
		switch (action)
		{
			case AlignAction.Left: alignmentType = AlignmentType.left; break;
			case AlignAction.Center: alignmentType = AlignmentType.center; break;
			case AlignAction.Right: alignmentType = AlignmentType.right; break;
			case AlignAction.Top: alignmentType = AlignmentType.top; break;
			case AlignAction.Middle: alignmentType = AlignmentType.middle; break;
			case AlignAction.Bottom: alignmentType = AlignmentType.bottom; break;
			default: WarnNoMapFound(typeof(AlignAction), action, typeof(AlignmentType)); break;
		}

		return alignmentType;
	}

	/// <summary>
	/// Reads Value from both colors, so each color must be set on the model.
	/// </summary>
	public static TestPatternData MapToTestPatternData(this ITestPatternModel testPatternModel) => new TestPatternData()
	{
		Type = testPatternModel.Type,
		BackgroundColor = testPatternModel.BackgroundColor.Value,
		ForegroundColor = testPatternModel.ForegroundColor.Value,
		IsXEnabled = testPatternModel.IsXEnabled,
		IsCirclesEnabled = testPatternModel.IsCirclesEnabled,
		IsCenterCircleEnabled = testPatternModel.IsCenterCircleEnabled,
		IsOutlineEnabled = testPatternModel.IsOutlineEnabled,
		IsGridEnabled = testPatternModel.IsGridEnabled,
		IsAnimationEnabled = testPatternModel.IsAnimationEnabled
	};
	/// <summary>
	/// Unmapped types log a warning and fall back to Solid, so callers cannot tell a fallback from
	/// a real Solid.
	/// </summary>
	public static FENVAVEL.Drawing.TestPatterns.TestPatternType MapToDrawingTestPatternType(this FENVAVEL.Data.TestPatternType type)
	{
		switch (type)
		{
			case FENVAVEL.Data.TestPatternType.Solid: return FENVAVEL.Drawing.TestPatterns.TestPatternType.Solid;
			case FENVAVEL.Data.TestPatternType.Screen: return FENVAVEL.Drawing.TestPatterns.TestPatternType.Screen;
			case FENVAVEL.Data.TestPatternType.ScreenPlus1: return FENVAVEL.Drawing.TestPatterns.TestPatternType.ScreenPlus1;
			case FENVAVEL.Data.TestPatternType.None: return FENVAVEL.Drawing.TestPatterns.TestPatternType.None;
			case FENVAVEL.Data.TestPatternType.Random: return FENVAVEL.Drawing.TestPatterns.TestPatternType.Random;
			case FENVAVEL.Data.TestPatternType.Numbers: return FENVAVEL.Drawing.TestPatterns.TestPatternType.Numbers;
			case FENVAVEL.Data.TestPatternType.ColorBars: return FENVAVEL.Drawing.TestPatterns.TestPatternType.ColorBars;
			case FENVAVEL.Data.TestPatternType.StandardColorBars: return FENVAVEL.Drawing.TestPatterns.TestPatternType.StandardColorBars;
			case FENVAVEL.Data.TestPatternType.ColorCorners: return FENVAVEL.Drawing.TestPatterns.TestPatternType.ColorCorners;
			case FENVAVEL.Data.TestPatternType.StandardGrayBars: return FENVAVEL.Drawing.TestPatterns.TestPatternType.StandardGrayBars;
			case FENVAVEL.Data.TestPatternType.GrayBars: return FENVAVEL.Drawing.TestPatterns.TestPatternType.GrayBars;
			case FENVAVEL.Data.TestPatternType.BlackBars: return FENVAVEL.Drawing.TestPatterns.TestPatternType.BlackBars;
			case FENVAVEL.Data.TestPatternType.RedBars: return FENVAVEL.Drawing.TestPatterns.TestPatternType.RedBars;
			case FENVAVEL.Data.TestPatternType.RedCorners: return FENVAVEL.Drawing.TestPatterns.TestPatternType.RedCorners;
			case FENVAVEL.Data.TestPatternType.CircularWindmill: return FENVAVEL.Drawing.TestPatterns.TestPatternType.CircularWindmill;
			case FENVAVEL.Data.TestPatternType.CheckerBoard: return FENVAVEL.Drawing.TestPatterns.TestPatternType.CheckerBoard;
			case FENVAVEL.Data.TestPatternType.MovingCheckers: return FENVAVEL.Drawing.TestPatterns.TestPatternType.MovingCheckers;
			case FENVAVEL.Data.TestPatternType.ResolutionCheckers: return FENVAVEL.Drawing.TestPatterns.TestPatternType.ResolutionCheckers;
			case FENVAVEL.Data.TestPatternType.ResolutionCheckersChecked: return FENVAVEL.Drawing.TestPatterns.TestPatternType.ResolutionCheckersChecked;
			case FENVAVEL.Data.TestPatternType.ResolutionConvergenceChecked: return FENVAVEL.Drawing.TestPatterns.TestPatternType.ResolutionConvergenceChecked;
			case FENVAVEL.Data.TestPatternType.ColorLinesChecked: return FENVAVEL.Drawing.TestPatterns.TestPatternType.ColorLinesChecked;
			case FENVAVEL.Data.TestPatternType.ColorLines: return FENVAVEL.Drawing.TestPatterns.TestPatternType.ColorLines;
			case FENVAVEL.Data.TestPatternType.SaturationHues: return FENVAVEL.Drawing.TestPatterns.TestPatternType.SaturationHues;
			case FENVAVEL.Data.TestPatternType.Intensity: return FENVAVEL.Drawing.TestPatterns.TestPatternType.Intensity;
			// The warning names the source enum type as its target type.
			default: WarnNoMapFound(typeof(FENVAVEL.Data.TestPatternType), type, typeof(FENVAVEL.Data.TestPatternType)); return FENVAVEL.Drawing.TestPatterns.TestPatternType.Solid;
		}
	}

	/// <summary>
	/// Shared warning text for mappings that fall through to a default.
	/// </summary>
	public static void WarnNoMapFound<T>(Type typeFrom, T valueFrom, Type typeTo)
	{
		_logger.Warn($"Unable to map {typeFrom.Name} value ({valueFrom}) to a value of {typeTo.Name}");
	}
}

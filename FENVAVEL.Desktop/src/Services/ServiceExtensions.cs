/*
 * Converts between desktop contract types and drawing or data-layer types: video port ids,
 * rectangles, resizing and alignment enums, and test pattern settings. The enum mappers do not
 * throw on a value they cannot map. Instead they log a warning through the shared logger and
 * return a fixed default, so callers always get a usable enum value.
 */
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
using LayoutResizingMode = FENVAVEL.Drawing.LayoutResizingMode;

namespace FENVAVEL.Desktop.Services;

public static class ServiceExtensions
{
	private static ILogger _logger = ILoggerFactory.CreateLogger("ServiceExtensions");

	public static VideoPortId ToVideoPortId(this VideoPortIdModel videoPortId) => new VideoPortId(videoPortId.FrameId, videoPortId.Port);
	public static VideoPortIdModel ToVideoPortIdModel(this VideoPortId videoPortId) => new VideoPortIdModel(videoPortId.FrameId, videoPortId.Port);

	public static Rectangle MapToDrawingRectangle(this Rect rect) => new Rectangle(rect.X, rect.Y, rect.Width, rect.Height);
	public static Rectangle MapToDrawingRectangle(this RectangleData rectangleData) => new Rectangle(rectangleData.X, rectangleData.Y, rectangleData.Width, rectangleData.Height);
	/// <summary>
	/// An area counts as empty when either side is exactly zero, so a 0-by-100 rectangle is empty;
	/// this check does not treat negative sizes as empty.
	/// </summary>
	public static bool IsEmptyArea(this Rectangle rectangle) => rectangle.Width == 0 || rectangle.Height == 0;
	public static bool IsEmptyArea(this RectangleI rectangle) => rectangle.Width == 0 || rectangle.Height == 0;
	public static Rect GetBounds(this IEnumerable<Rect> rectangles)
	{
		// A null or empty sequence returns Rect.Empty, so the MaxValue and MinValue seeds never
		// reach the result.
		if (rectangles == null || !rectangles.Any()) return Rect.Empty;
		var left = double.MaxValue;
		var top = double.MaxValue;
		var right = double.MinValue;
		var bottom = double.MinValue;
		// Each edge is tracked on its own, which gives the smallest rectangle enclosing all
		// inputs. For example, (0,0,10,10) and (5,-2,10,4) give left 0, top -2, right 15 and
		// bottom 10, so the result is Rect(0,-2,15,12).
		foreach (var rectangle in rectangles)
		{
			if (rectangle.Left < left) left = rectangle.Left;
			if (rectangle.Top < top) top = rectangle.Top;
			if (rectangle.Right > right) right = rectangle.Right;
			if (rectangle.Bottom > bottom) bottom = rectangle.Bottom;
		}

		return new Rect(left, top, right - left, bottom - top);
	}
	public static LayoutResizingMode MapToLayoutResizingMode(this global::Calrevel.Common.LayerAlignmentHResizing hResizing)
	{
		// Any horizontal value other than the four listed logs a warning and returns None.
		LayoutResizingMode layoutResizingMode = LayoutResizingMode.None;
		switch (hResizing)
		{
			case global::Calrevel.Common.LayerAlignmentHResizing.FirstLayer: layoutResizingMode = LayoutResizingMode.First; break;
			case global::Calrevel.Common.LayerAlignmentHResizing.SmallestLayer: layoutResizingMode = LayoutResizingMode.Smallest; break;
			case global::Calrevel.Common.LayerAlignmentHResizing.LargestLayer: layoutResizingMode = LayoutResizingMode.Largest; break;
			case global::Calrevel.Common.LayerAlignmentHResizing.FitToPixelSpace: layoutResizingMode = LayoutResizingMode.FitToClipArea; break;
			default: _logger.Warn($"Unable to map {nameof(global::Calrevel.Common.LayerAlignmentHResizing)} value ({hResizing}) to a value of {nameof(LayoutResizingMode)}"); break;
		}

		return layoutResizingMode;
	}
	public static LayoutResizingMode MapToLayoutResizingMode(this global::Calrevel.Common.LayerAlignmentVResizing vResizing)
	{
		LayoutResizingMode layoutResizingMode = LayoutResizingMode.None;
		switch (vResizing)
		{
			// Unlike the horizontal mapper, this one maps None explicitly, so only values outside
			// these four cases reach the warning, and those also return None.
			case global::Calrevel.Common.LayerAlignmentVResizing.None: layoutResizingMode = LayoutResizingMode.None; break;
			case global::Calrevel.Common.LayerAlignmentVResizing.SmallestAR: layoutResizingMode = LayoutResizingMode.Smallest; break;
			case global::Calrevel.Common.LayerAlignmentVResizing.LargestAR: layoutResizingMode = LayoutResizingMode.Largest; break;
			case global::Calrevel.Common.LayerAlignmentVResizing.FitToPixelSpace: layoutResizingMode = LayoutResizingMode.FitToClipArea; break;
			default: _logger.Warn($"Unable to map {nameof(global::Calrevel.Common.LayerAlignmentVResizing)} value ({vResizing}) to a value of {nameof(LayoutResizingMode)}"); break;
		}

		return layoutResizingMode;
	}

	public static AlignmentType MapToAlignmentType(this AlignAction action)
	{
		// Top is the fallback for an unmapped action, so a fallback looks the same to the caller
		// as a real Top.
		AlignmentType alignmentType = AlignmentType.Top;
		switch (action)
		{
			case AlignAction.Left: alignmentType = AlignmentType.Left; break;
			case AlignAction.HorizontalCenter: alignmentType = AlignmentType.HorizontalCenter; break;
			case AlignAction.Right: alignmentType = AlignmentType.Right; break;
			case AlignAction.Top: alignmentType = AlignmentType.Top; break;
			case AlignAction.VerticalCenter: alignmentType = AlignmentType.VerticalCenter; break;
			case AlignAction.Bottom: alignmentType = AlignmentType.Bottom; break;
			default: WarnNoMapFound(typeof(AlignAction), action, typeof(AlignmentType)); break;
		}

		return alignmentType;
	}

	/// <summary>
	/// The data object receives the model's pattern type and flags unchanged, and the Value of each
	/// color property.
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
	/// Unmapped types log a warning and fall back to SingleColor, so callers cannot tell a fallback from
	/// a real SingleColor.
	/// </summary>
	public static FENVAVEL.Drawing.TestPatterns.TestPatternType MapToDrawingTestPatternType(this FENVAVEL.Data.TestPatternType type)
	{
		// The two enums name the same patterns (the Drawing one adds Disabled), so each maps by name.
		if (Enum.TryParse(type.ToString(), out FENVAVEL.Drawing.TestPatterns.TestPatternType drawingType)) return drawingType;
		WarnNoMapFound(typeof(FENVAVEL.Data.TestPatternType), type, typeof(FENVAVEL.Data.TestPatternType));
		return FENVAVEL.Drawing.TestPatterns.TestPatternType.SingleColor;
	}

	/// <summary>
	/// The message prints the type names through Name, which leaves out the namespace. As a result,
	/// two enums with the same name, such as the two TestPatternType types, read alike in the log.
	/// </summary>
	public static void WarnNoMapFound<T>(Type typeFrom, T valueFrom, Type typeTo)
	{
		_logger.Warn($"Unable to map {typeFrom.Name} value ({valueFrom}) to a value of {typeTo.Name}");
	}
}

/*
 * Checks TestPatternGenerator.GetBitmap by reading single pixels. It covers color bar values and
 * order, grid lines at their spacing, cropping a clip area from the full-size pattern, reversed
 * gray steps, grayscale patterns with zero steps, and argument checks that throw before any
 * drawing.
 */
using FENVAVEL.Drawing;
using FENVAVEL.Drawing.TestPatterns;
using SkiaSharp;
using Xunit;

namespace Drawing.Tests;

public class TestPatternGeneratorTests
{
	private readonly TestPatternGenerator _generator = new();

	[Fact]
	public void SmpteColorBars_DrawSeventyFivePercentBarsLeftToRight()
	{
		var pattern = new TestPattern { Type = TestPatternType.ColorBarsSMPTE };
		using SKBitmap bitmap = _generator.GetBitmap(pattern, 700, 300);

		// 700 / 7 = 100 pixels a bar: white, then yellow, at 191 (75 %).
		Assert.Equal(new SKColor(191, 191, 191), bitmap.GetPixel(50, 50));
		Assert.Equal(new SKColor(191, 191, 0), bitmap.GetPixel(150, 50));
		// The last of the seven bars, x 600 to 699, is blue.
		Assert.Equal(new SKColor(0, 0, 191), bitmap.GetPixel(650, 50));
	}

	[Fact]
	public void Grid32_DrawsLinesInForegroundAtTheSpacing()
	{
		var pattern = new TestPattern { Type = TestPatternType.Grid32, ForegroundColor = Color.Red, BackgroundColor = Color.Black };
		using SKBitmap bitmap = _generator.GetBitmap(pattern, new SizeI(128, 128));

		Assert.Equal(SKColors.Red, bitmap.GetPixel(10, 64));
		// Lines fall on multiples of 32, so row 64 and column 96 are red, while (10,10) lies
		// between lines.
		Assert.Equal(SKColors.Red, bitmap.GetPixel(96, 10));
		Assert.Equal(SKColors.Black, bitmap.GetPixel(10, 10));
	}

	[Fact]
	public void ClipArea_ReturnsThatPartOfTheFullSizePattern()
	{
		var pattern = new TestPattern { Type = TestPatternType.ColorBarsHorizontal };
		// Height 70: 10 rows a bar; the crop starts in the second (yellow) bar.
		using SKBitmap bitmap = _generator.GetBitmap(pattern, new SizeI(50, 70), new RectangleI(0, 10, 50, 20));

		Assert.Equal(50, bitmap.Width);
		Assert.Equal(20, bitmap.Height);
		// Crop row 5 is full row 15, in the yellow bar; crop row 15 is full row 25, in the third
		// bar, which is cyan.
		Assert.Equal(new SKColor(255, 255, 0), bitmap.GetPixel(5, 5));
		Assert.Equal(new SKColor(0, 255, 255), bitmap.GetPixel(5, 15));
	}

	[Fact]
	public void GrayBottomToTop_ReversesTheSteps()
	{
		var topDown = new TestPattern { Type = TestPatternType.GrayTB16 };
		var bottomUp = new TestPattern { Type = TestPatternType.GrayBT16 };
		using SKBitmap a = _generator.GetBitmap(topDown, 16, 160);
		using SKBitmap b = _generator.GetBitmap(bottomUp, 16, 160);

		Assert.Equal(SKColors.Black, a.GetPixel(0, 0));
		// With 16 steps over 160 rows, the first row is black top-down and white bottom-up.
		Assert.Equal(SKColors.White, b.GetPixel(0, 0));
	}

	[Fact]
	public void ZeroGrayScaleSteps_SplitAndPlugeGrayscaleStillDraw()
	{
		var split = new TestPattern { Mode = TestPatternMode.SplitGrayscale, GrayScaleSteps = 0 };
		using SKBitmap a = _generator.GetBitmap(split, 64, 100);
		// One step: black above the gap, its inverse below.
		Assert.Equal(SKColors.Black, a.GetPixel(5, 10));
		Assert.Equal(SKColors.White, a.GetPixel(5, 90));

		var pluge = new TestPattern { Type = TestPatternType.ColorBarsGrayscaleLower, GrayScaleSteps = 0 };
		using SKBitmap b = _generator.GetBitmap(pluge, 70, 30);
		// Even with zero gray steps the pattern draws, with white at the top left.
		Assert.Equal(SKColors.White, b.GetPixel(5, 5));
	}

	[Fact]
	public void InvalidRequests_AreRejectedBeforeDrawing()
	{
		var pattern = new TestPattern();
		Assert.Throws<ArgumentNullException>(() => _generator.GetBitmap(null, 10, 10));
		Assert.Throws<ArgumentOutOfRangeException>(() => _generator.GetBitmap(pattern, 0, 10));
		// A clip area of zero height is refused in the same way as a zero width.
		Assert.Throws<ArgumentOutOfRangeException>(() => _generator.GetBitmap(pattern, new SizeI(10, 10), new RectangleI(0, 0, 10, 0)));

		pattern.IsCirclesEnabled = true;
		pattern.CircleHSpacing = -8;
		// Circle spacing is checked with circles enabled, and a negative horizontal spacing
		// throws.
		Assert.Throws<ArgumentOutOfRangeException>(() => _generator.GetBitmap(pattern, 10, 10));
	}
}

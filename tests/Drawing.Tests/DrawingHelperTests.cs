/*
 * Checks DrawingHelper: trimming a destination to bounds with the source trimmed in proportion,
 * upscaling a size to meet minimums with its aspect ratio kept, a lossless TIFF round trip, and
 * FillDeepColor writing 16-bit channels and refusing 8-bit bitmaps.
 */
using FENVAVEL.Drawing;
using FENVAVEL.Drawing.Extensions;
using SkiaSharp;
using Xunit;

namespace Drawing.Tests;

public class DrawingHelperTests
{
	[Fact]
	public void LimitClipArea_ShrinksTheSourceWithTheClippedDestination()
	{
		// A 200-wide source drawn 100 wide, half of it left of the bounds.
		var (source, visible) = DrawingHelper.LimitClipAreaToWithinDestinationBounds(
			new RectangleI(0, 0, 200, 100), new RectangleI(-50, 0, 100, 50), new RectangleI(0, 0, 1000, 1000));

		Assert.Equal(new RectangleI(0, 0, 50, 50), visible);
		// Half of the 100 destination pixels are cut on the left; at 2 source pixels a destination
		// pixel, that drops 100 source columns, leaving X 100 and width 100.
		Assert.Equal(new RectangleI(100, 0, 100, 100), source);
	}

	[Fact]
	public void LimitClipArea_UsesTheFractionalSourceToDestinationRatio()
	{
		// A 250-wide source drawn 100 wide: 2.5 source pixels a destination pixel.
		var (source, _) = DrawingHelper.LimitClipAreaToWithinDestinationBounds(
			new RectangleI(0, 0, 250, 100), new RectangleI(-50, 0, 100, 50), new RectangleI(0, 0, 1000, 1000));

		// Cutting 50 destination pixels at 2.5 source pixels each removes 125 source columns,
		// leaving X 125 and width 125.
		Assert.Equal(new RectangleI(125, 0, 125, 100), source);
	}

	[Fact]
	public void UpscaleToMinimumSize_KeepingAspectRatio_MeetsBothMinimums()
	{
		// Wide and too low: grows until the height is met.
		Assert.Equal(new SizeI(800, 200), DrawingHelper.UpscaleToMinimumSize(400, 100, 200, 200, true));
		// Tall and too narrow: grows until the width is met.
		Assert.Equal(new SizeI(200, 800), DrawingHelper.UpscaleToMinimumSize(100, 400, 200, 200, true));
	}

	[Fact]
	public void Tiff_SaveAndLoad_RoundTripsThePixels()
	{
		using var bitmap = new SKBitmap(4, 3);
		for (int y = 0; y < 3; y++)
			for (int x = 0; x < 4; x++)
				bitmap.SetPixel(x, y, new SKColor((byte)(x * 60), (byte)(y * 100), 7, 255));

		string file = Path.Combine(Path.GetTempPath(), $"drawing-{Guid.NewGuid():N}.tif");
		try
		{
			DrawingHelper.SaveBitmapAsTiff(bitmap, file);
			using var loaded = DrawingHelper.LoadTiffToSKBitmap(new MemoryStream(File.ReadAllBytes(file)));

			Assert.Equal(4, loaded.Width);
			Assert.Equal(3, loaded.Height);
			Assert.Equal(bitmap.Pixels, loaded.Pixels);
		}
		finally
		{
			File.Delete(file);
		}
	}

	[Fact]
	public void FillDeepColor_WritesSixteenBitChannelsAndRejectsEightBitImages()
	{
		using var deep = new SKBitmap(new SKImageInfo(4, 4, SKColorType.Rgba16161616, SKAlphaType.Unpremul));
		deep.FillDeepColor(new DeepColor(ushort.MaxValue, 1000, 2000, 3000), new SKRectI(1, 1, 3, 3));

		unsafe
		{
			ushort* p = (ushort*)deep.GetPixels();
			// Pixel (1,1) of a 4-wide bitmap is pixel 5, with four ushorts a pixel, so it starts
			// at ushort 20; the constructor takes alpha first, while memory holds red, green,
			// blue, alpha.
			int at = (1 * 4 + 1) * 4;
			Assert.Equal(new ushort[] { 1000, 2000, 3000, ushort.MaxValue }, new[] { p[at], p[at + 1], p[at + 2], p[at + 3] });
			// Pixel (0,0) lies outside the fill rectangle and stays zero.
			Assert.Equal(0, p[0]);
		}

		using var eightBit = new SKBitmap(2, 2);
		Assert.Throws<ArgumentException>(() => eightBit.FillDeepColor(new DeepColor(1, 1, 1, 1)));
	}
}

/*
 * Renders display test patterns into SkiaSharp bitmaps, one bitmap per call. The main GetBitmap
 * overload checks its arguments and clears a new bitmap to black. It then draws the base pattern
 * chosen by the pattern's mode, and after that the enabled overlays in a fixed order: grid,
 * diagonal X, circle array, center circle, outline. Each base pattern and overlay is a static
 * method that receives the same canvas, pattern and size; they share no state, except that the
 * greyscale modes may write a new step count back to the pattern. When the clip area is offset
 * from or smaller than the full size, the finished image is copied into a second bitmap of the
 * clip's size, and the caller owns whichever bitmap is returned.
 */
namespace FENVAVEL.Drawing.TestPatterns
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;

	using SkiaSharp;

	public class TestPatternGenerator : ITestPatternGenerator
	{
		/// <summary>
		/// Renders the whole pattern with no cropping, since the clip rectangle starts at (0,0) and
		/// spans the full width and height.
		/// </summary>
		public SKBitmap GetBitmap(TestPattern testPattern, int width, int height)
		{
			return GetBitmap(testPattern, new SizeI(width, height), new RectangleI(x: 0, y: 0, width: width, height: height));
		}

		/// <summary>
		/// Same as the width and height overload, with both values taken from the size.
		/// </summary>
		public SKBitmap GetBitmap(TestPattern testPattern, SizeI size)
		{
			return this.GetBitmap(testPattern, width: size.Width, height: size.Height);
		}

		/// <summary>
		/// Throws on a null pattern, or on a non-positive width or height in either the size or the
		/// clip area. The clip's position is not checked here.
		/// </summary>
		public SKBitmap GetBitmap(TestPattern testPattern, SizeI size, RectangleI clipArea)
		{
			if (testPattern == null)
			{
				throw new ArgumentNullException("testPattern");
			}

			if (size.Width <= 0)
			{
				throw new ArgumentOutOfRangeException("size.Width", size.Width, null);
			}

			if (size.Height <= 0)
			{
				throw new ArgumentOutOfRangeException("size.Height", size.Height, null);
			}

			if (clipArea.Width <= 0)
			{
				throw new ArgumentOutOfRangeException("clipArea.Width", clipArea.Width, null);
			}

			if (clipArea.Height <= 0)
			{
				throw new ArgumentOutOfRangeException("clipArea.Height", clipArea.Height, null);
			}

			// Any exception from Validate is raised before the bitmap below is allocated.
			testPattern.Validate();
			// The bitmap is not opaque, but the black clear below fills every pixel before any
			// pattern is drawn, so modes that draw only part of the canvas leave black elsewhere.
			var sourceBitmap = new SKBitmap(width: size.Width, height: size.Height, isOpaque: false);
			SKSizeI sourceSize = new SKSizeI(size.Width, size.Height);
			// The canvas is disposed at the end of this block, so all drawing is finished before
			// the clip copy reads the bitmap.
			using (var graphics = new SKCanvas(sourceBitmap))
			{
				graphics.Clear(SKColors.Black);
				// A mode without a case here keeps only the black fill. ColorField, Stereoscopic
				// and Text repaint the whole canvas with the background colour first; the other
				// modes draw over black.
				switch (testPattern.Mode)
				{
					case TestPatternMode.VColorBars:
						DrawVColorBars(graphics, testPattern, sourceSize);
						break;

					case TestPatternMode.HGrayscale:
						DrawHGrayScale(graphics, testPattern, sourceSize);
						break;

					case TestPatternMode.HColorBars:
						DrawHColorBars(graphics, testPattern, sourceSize);
						break;

					case TestPatternMode.ColorField:
						graphics.Clear(testPattern.BackgroundColor);
						break;

					case TestPatternMode.VGrayscale:
						DrawVGrayScale(graphics, testPattern, sourceSize);
						break;

					case TestPatternMode.SplitGrayscale:
						DrawSplitGrayScale(graphics, testPattern, sourceSize);
						break;

					case TestPatternMode.VPixelOnOff:
						DrawVPixelOnOff(graphics, testPattern, sourceSize);
						break;

					case TestPatternMode.HPixelOnOff:
						DrawHPixelOnOff(graphics, testPattern, sourceSize);
						break;

					case TestPatternMode.Gamma:
						DrawGamma(graphics, testPattern, sourceSize);
						break;

					case TestPatternMode.ColorRamp8Bit:
						DrawColorRange8Bit(graphics, testPattern, sourceSize);
						break;

					case TestPatternMode.ColorGradient8Bit:
						DrawColorGradient8Bit(graphics, testPattern, sourceSize);
						break;

					case TestPatternMode.Sweep:
						DrawSweep(graphics, testPattern, sourceSize);
						break;

					case TestPatternMode.Stereoscopic:
						graphics.Clear(testPattern.BackgroundColor);
						DrawStereoscopic(graphics, testPattern, sourceSize);
						break;

					case TestPatternMode.Text:
						graphics.Clear(testPattern.BackgroundColor);
						DrawText(graphics, testPattern, sourceSize);
						break;
				}

				// Overlays are drawn after the base pattern and in this order, so where they
				// cross, a later one covers an earlier one; all of them use the foreground colour.
				if (testPattern.IsGridEnabled == true)
				{
					DrawGrid(graphics, testPattern, sourceSize);
				}

				if (testPattern.IsXEnabled == true)
				{
					DrawX(graphics, testPattern, sourceSize);
				}

				if (testPattern.IsCirclesEnabled == true)
				{
					DrawCircles(graphics, testPattern, sourceSize);
				}

				if (testPattern.IsCenterCircleEnabled == true)
				{
					DrawCenterCircle(graphics, testPattern, sourceSize);
				}

				if (testPattern.IsOutlineEnabled == true)
				{
					DrawOutline(graphics, testPattern, sourceSize);
				}
			}

			// When the clip equals the full area, the source bitmap is returned as is. Otherwise
			// its region is copied into a new bitmap at (0,0), and the source is disposed because
			// only this method holds it. Example: size 1920 x 1080 with clip (960, 0, 960, 1080)
			// returns the right half as a 960 x 1080 bitmap.
			SKBitmap clippedBitmap = sourceBitmap;
			if (clipArea.X != 0 || clipArea.Y != 0 || clipArea.Width != size.Width || clipArea.Height != size.Height)
			{
				// if clip area defined and different from the size, trim the bitmap
				clippedBitmap = new SKBitmap(width: clipArea.Width, height: clipArea.Height, isOpaque: false);
				using (SKCanvas graphics = new SKCanvas(clippedBitmap))
				{
					SKRectI srcRect = SKRectI.Create(clipArea.X, clipArea.Y, clipArea.Width, clipArea.Height);
					graphics.DrawBitmap(sourceBitmap, srcRect, SKRectI.Create(0, 0, clipArea.Width, clipArea.Height));
				}

				sourceBitmap.Dispose();
			}

			return clippedBitmap;
		}

		/// <summary>
		/// Returns seven colours in a fixed order: white, yellow, cyan, green, magenta, red, blue,
		/// with each channel at 255 or 0. With 75 percent bars the full channels drop to 191, so
		/// index 0 becomes a light grey. Callers pick entries by position, so the order must not
		/// change.
		/// </summary>
		private static List<SKColor> GetColorBarArray(bool is75PercentBars)
		{
			byte x = 255;
			byte n = 0;
			if (is75PercentBars == true)
			{
				x = 191;
			}

			return new List<SKColor>() { new SKColor(x, x, x), new SKColor(x, x, n), new SKColor(n, x, x), new SKColor(n, x, n), new SKColor(x, n, x), new SKColor(x, n, n), new SKColor(n, n, x) };
		}

		/// <summary>
		/// Each helper below builds a short-lived paint, draws one shape and disposes the paint;
		/// width is the stroke width in pixels.
		/// </summary>
		private static void DrawLine(SKCanvas canvas, SKColor color, int width, SKPoint pt1, SKPoint pt2)
		{
			using (SKPaint pen = new SKPaint { Color = color, StrokeWidth = width, IsStroke = true })
			{
				canvas.DrawLine(pt1, pt2, pen);
			}
		}

		private static void DrawRect(SKCanvas canvas, SKColor color, int width, SKRect rect)
		{
			using (SKPaint pen = new SKPaint { Color = color, StrokeWidth = width, IsStroke = true })
			{
				canvas.DrawRect(rect, pen);
			}
		}

		/// <summary>
		/// Unlike DrawRect, this paint keeps its default fill style, so the whole rectangle is
		/// filled rather than outlined.
		/// </summary>
		private static void DrawBlock(SKCanvas canvas, SKColor color, SKRect rect)
		{
			using (SKPaint pen = new SKPaint { Color = color })
			{
				canvas.DrawRect(rect, pen);
			}
		}

		/// <summary>
		/// Strokes the ellipse inscribed in rect; a square rect gives a circle.
		/// </summary>
		private static void DrawCircle(SKCanvas canvas, SKColor color, int width, SKRect rect)
		{
			using (SKPaint pen = new SKPaint { Color = color, StrokeWidth = width, IsStroke = true })
			{
				canvas.DrawOval(rect, pen);
			}
		}

		/// <summary>
		/// start is the left end of the text's baseline, so the glyphs rise above start.Y; the
		/// default typeface is used at the given pixel size.
		/// </summary>
		private static void DrawString(SKCanvas canvas, SKColor color, SKPoint start, int size, string text)
		{
			using (SKFont font = new SKFont(SKTypeface.Default, size))
			{
				using (SKPaint pen = new SKPaint { Color = color })
				{
					canvas.DrawText(text, start.X, start.Y, SKTextAlign.Left, font, pen);
				}
			}
		}

		/// <summary>
		/// Draws a line of the given length running right from start.
		/// </summary>
		private static void DrawHorizTick(SKCanvas canvas, SKColor color, SKPoint start, int width, int length)
		{
			SKPoint end = new SKPoint(x: start.X + length, y: start.Y);
			DrawLine(canvas, color, width, start, end);
		}

		/// <summary>
		/// Same as DrawHorizTick, but the line runs down from start.
		/// </summary>
		private static void DrawVertTick(SKCanvas canvas, SKColor color, SKPoint start, int width, int length)
		{
			SKPoint end = new SKPoint(x: start.X, y: start.Y + length);
			DrawLine(canvas, color, width, start, end);
		}

		/// <summary>
		/// Horizontal lines come first, every GridHSpacing pixels down from row 0, then vertical
		/// lines every GridVSpacing pixels across from column 0. Here x holds the row position and
		/// y the column position. Both limits are inclusive, so with height 100 and spacing 25
		/// lines fall at rows 0, 25, 50, 75 and 100. A spacing of zero or less skips that
		/// direction, which keeps its loop from running forever.
		/// </summary>
		private static void DrawGrid(SKCanvas canvas, TestPattern testPattern, SKSizeI size)
		{
			int x = 0;
			int y = 0;
			if (testPattern.GridHSpacing > 0)
			{
				while (x <= size.Height)
				{
					SKPoint start = new SKPoint(0, x);
					SKPoint end = new SKPoint(size.Width, x);
					DrawLine(canvas, testPattern.ForegroundColor, testPattern.GridLineWidth, start, end);
					x += testPattern.GridHSpacing;
				}
			}

			if (testPattern.GridVSpacing > 0)
			{
				while (y <= size.Width)
				{
					SKPoint start = new SKPoint(y, 0);
					SKPoint end = new SKPoint(y, size.Height);
					DrawLine(canvas, testPattern.ForegroundColor, testPattern.GridLineWidth, start, end);
					y += testPattern.GridVSpacing;
				}
			}
		}

		/// <summary>
		/// Joins top-left to bottom-right and bottom-left to top-right, using the grid line width.
		/// </summary>
		private static void DrawX(SKCanvas canvas, TestPattern testPattern, SKSizeI size)
		{
			SKPoint ul = new SKPoint(0, 0);
			SKPoint lr = new SKPoint(size.Width, size.Height);
			DrawLine(canvas, testPattern.ForegroundColor, testPattern.GridLineWidth, ul, lr);

			SKPoint ll = new SKPoint(0, size.Height);
			SKPoint ur = new SKPoint(size.Width, 0);
			DrawLine(canvas, testPattern.ForegroundColor, testPattern.GridLineWidth, ll, ur);
		}

		private static void DrawCenterCircle(SKCanvas canvas, TestPattern testPattern, SKSizeI size)
		{
			// The bounding box starts one pixel in from the top-left corner and reaches the right
			// and bottom edges, so the ellipse spans the canvas; on a non-square canvas it is an
			// ellipse, not a circle.
			DrawCircle(canvas, testPattern.ForegroundColor, testPattern.GridLineWidth, SKRect.Create(1, 1, size.Width - 1, size.Height - 1));
		}

		/// <summary>
		/// Either spacing being zero turns the array off. Circles are laid out row by row, each in
		/// a CircleSize square box whose top-left corner, not its centre, sits on multiples of the
		/// spacings. With width 100 and horizontal spacing 40, a row holds circles at x = 0, 40 and
		/// 80.
		/// </summary>
		private static void DrawCircles(SKCanvas canvas, TestPattern testPattern, SKSizeI size)
		{
			if (testPattern.CircleHSpacing == 0 || testPattern.CircleVSpacing == 0)
			{
				return;
			}

			int x = 0;
			int y = 0;
			while (y < size.Height)
			{
				while (x < size.Width)
				{
					DrawCircle(canvas, testPattern.ForegroundColor, testPattern.GridLineWidth, SKRect.Create(x, y, testPattern.CircleSize, testPattern.CircleSize));
					x += testPattern.CircleHSpacing;
				}

				x = 0;
				y += testPattern.CircleVSpacing;
			}
		}

		private static void DrawOutline(SKCanvas canvas, TestPattern testPattern, SKSizeI size)
		{
			// The rectangle is one pixel narrower and shorter than the canvas, so its right and
			// bottom sides lie on the last column and row rather than on the canvas edge.
			SKRect rect = SKRect.Create(0, 0, size.Width - 1, size.Height - 1);
			DrawRect(canvas, testPattern.ForegroundColor, 1, rect);
		}

		/// <summary>
		/// Stacks the seven colour bars as full-width horizontal bands from the top. Bar height is
		/// the height divided by seven, rounded up, so seven bars reach at least the bottom: height
		/// 100 gives 15, with bands at 0, 15, ..., 90 and the last cut off by the canvas. At very
		/// small heights fewer bars are drawn: height 8 gives bar height 2 and only four bands.
		/// </summary>
		private static void DrawHColorBars(SKCanvas canvas, TestPattern testPattern, SKSizeI size)
		{
			int x = 0;
			List<SKColor> colors = GetColorBarArray(testPattern.Is75PercentBars);

			int i = 0;
			int fullHeight = Convert.ToInt32(size.Height);
			int barHeight = fullHeight / 7;
			if (fullHeight % 7 > 0)
			{
				barHeight++;
			}

			while (x < size.Height)
			{
				SKColor color = colors[i];
				DrawBlock(canvas, color, SKRect.Create(0, x, size.Width, barHeight));
				x += barHeight;
				i++;
				if (i >= colors.Count)
				{
					i = 0;
				}
			}
		}

		/// <summary>
		/// Splits the height into the main bars in the top two-thirds, a thin strip of about one
		/// twelfth below them, and the remainder, which is left to the pluge section. Example
		/// height 1080: topHeight = (int)719.28 = 719, botHeight = (int)89.99 = 89, leaving 272
		/// rows. Bar width is the width divided by seven, rounded up, as in DrawHColorBars.
		/// </summary>
		private static void DrawVColorBars(SKCanvas canvas, TestPattern testPattern, SKSizeI size)
		{
			int x = 0;
			List<SKColor> colors = GetColorBarArray(testPattern.Is75PercentBars);

			int i = 0;
			int topHeight = (int)(size.Height * 0.666);
			int botHeight = (int)(size.Height * 0.0833333);

			int fullwidth = Convert.ToInt32(size.Width);
			int barWidth = fullwidth / 7;
			if (fullwidth % 7 > 0)
			{
				barWidth++;
			}

			while (x < size.Width)
			{
				SKColor color = colors[i];
				DrawBlock(canvas, color, SKRect.Create(x, 0, barWidth, topHeight));
				// The strip under each bar takes a mirrored colour: blue under white, magenta
				// under cyan, cyan under magenta, white under blue, and black under yellow, green
				// and red.
				SKColor bottom;
				if (i == 0)
				{
					bottom = colors[6];
				}
				else if (i == 1)
				{
					bottom = new SKColor(0, 0, 0);
				}
				else if (i == 2)
				{
					bottom = colors[4];
				}
				else if (i == 3)
				{
					bottom = new SKColor(0, 0, 0);
				}
				else if (i == 4)
				{
					bottom = colors[2];
				}
				else if (i == 5)
				{
					bottom = new SKColor(0, 0, 0);
				}
				else if (i == 6)
				{
					bottom = colors[0];
				}
				else
				{
					bottom = new SKColor(0, 0, 0);
				}

				DrawBlock(canvas, bottom, SKRect.Create(x, topHeight, barWidth, botHeight));
				x += barWidth;
				i++;
				if (i >= colors.Count)
				{
					i = 0;
				}
			}

			// With no pluge, the bottom rows keep the black from the initial clear; the SMPTE
			// variant needs only the size, not the pattern.
			if (testPattern.PlugeMode == TestPatternPluges.None)
			{
			}
			else if (testPattern.PlugeMode == TestPatternPluges.Pluge)
			{
				DrawPluge(canvas, testPattern, size);
			}
			else if (testPattern.PlugeMode == TestPatternPluges.GrayScale)
			{
				DrawGrayScalePluge(canvas, testPattern, size);
			}
			else if (testPattern.PlugeMode == TestPatternPluges.SMPTE)
			{
				DrawSMPTEPluge(canvas, size);
			}
		}

		/// <summary>
		/// Fills the bottom section under each of the seven bar positions. Positions 1 and 5 are
		/// split into three sub-blocks of near-black (0x00, 0x08, 0x10) and near-white (0xFF, 0xF7,
		/// 0xEF) levels. Positions 0 and 2 take colour-bar index 0, position 3 is mid grey, and 4
		/// and 6 are black. Sub-block width is barWidth / 3, truncated, so up to two columns of a
		/// split bar stay black: width 1920 gives barWidth 275 and sub-blocks 91 wide, leaving 2
		/// columns.
		/// </summary>
		private static void DrawPluge(SKCanvas canvas, TestPattern testPattern, SKSizeI size)
		{
			int x = 0;
			List<SKColor> colors = GetColorBarArray(testPattern.Is75PercentBars);

			int i = 0;
			// The same height split as in DrawVColorBars puts the pluge at topHeight + botHeight,
			// directly under the thin strip.
			int topHeight = (int)(size.Height * 0.666f);
			int botHeight = (int)(size.Height * 0.0833333f);

			int pHeight = size.Height - topHeight - botHeight;

			int fullwidth = Convert.ToInt32(size.Width);
			int barWidth = fullwidth / 7;
			if (fullwidth % 7 > 0)
			{
				barWidth++;
			}

			while (x < size.Width)
			{
				int pWidth = barWidth / 3;
				if (i == 0)
				{
					DrawBlock(canvas, colors[0], SKRect.Create(x, topHeight + botHeight, barWidth, pHeight));
				}
				else if (i == 1)
				{
					DrawBlock(canvas, new SKColor(0x00, 0x00, 0x00), SKRect.Create(x, topHeight + botHeight, pWidth, pHeight));
					DrawBlock(canvas, new SKColor(0x08, 0x08, 0x08), SKRect.Create(x + pWidth, topHeight + botHeight, pWidth, pHeight));
					DrawBlock(canvas, new SKColor(0x10, 0x10, 0x10), SKRect.Create(x + pWidth + pWidth, topHeight + botHeight, pWidth, pHeight));
				}
				else if (i == 2)
				{
					DrawBlock(canvas, colors[0], SKRect.Create(x, topHeight + botHeight, barWidth, pHeight));
				}
				else if (i == 3)
				{
					DrawBlock(canvas, new SKColor(0x80, 0x80, 0x80), SKRect.Create(x, topHeight + botHeight, barWidth, pHeight));
				}
				else if (i == 4)
				{
					DrawBlock(canvas, new SKColor(0x00, 0x00, 0x00), SKRect.Create(x, topHeight + botHeight, barWidth, pHeight));
				}
				else if (i == 5)
				{
					DrawBlock(canvas, new SKColor(0xFF, 0xFF, 0xFF), SKRect.Create(x, topHeight + botHeight, pWidth, pHeight));
					DrawBlock(canvas, new SKColor(0xF7, 0xF7, 0xF7), SKRect.Create(x + pWidth, topHeight + botHeight, pWidth, pHeight));
					DrawBlock(canvas, new SKColor(0xEF, 0xEF, 0xEF), SKRect.Create(x + pWidth + pWidth, topHeight + botHeight, pWidth, pHeight));
				}
				else if (i == 6)
				{
					DrawBlock(canvas, new SKColor(0x00, 0x00, 0x00), SKRect.Create(x, topHeight + botHeight, barWidth, pHeight));
				}

				x += barWidth;
				i++;
				if (i >= colors.Count)
				{
					i = 0;
				}
			}
		}

		/// <summary>
		/// Draws grey steps across the bottom section; the upper half of each step is at the
		/// computed level and the lower half is inverted. Levels are divisions / GrayScaleSteps *
		/// 255 truncated to a byte, before any reversal. Example width 1920 with 4 steps: barWidth
		/// 275, step width 1925 / 4 = 481, steps at x = 0, 481, 962 and 1443 with levels 0, 63, 127
		/// and 191. The next step would start at 1924, past the edge, so 255 is not drawn.
		/// </summary>
		private static void DrawGrayScalePluge(SKCanvas canvas, TestPattern testPattern, SKSizeI size)
		{
			int x = 0;
			int topHeight = (int)(size.Height * 0.666);
			int botHeight = (int)(size.Height * 0.0833333);
			int pHeight = size.Height - topHeight - botHeight;

			int divisions = 0;

			int fullwidth = Convert.ToInt32(size.Width);
			int barWidth = fullwidth / 7;
			if (fullwidth % 7 > 0)
			{
				barWidth++;
			}

			while (x < size.Width)
			{
				byte color = (byte)((float)(divisions / (float)testPattern.GrayScaleSteps) * 255.0f);

				if (testPattern.IsGrayScaleReversed == true)
				{
					color = (byte)(255 - color);
				}

				SKColor grayColor = new SKColor(color, color, color);
				// Each step is one seventh of the summed bar widths. A non-positive step count
				// gives a step width of zero, which ends the method and avoids an endless loop.
				int localWidth = testPattern.GrayScaleSteps > 0 ? barWidth * 7 / testPattern.GrayScaleSteps : 0;
				if (localWidth == 0)
				{
					return;
				}

				// Both halves are pHeight / 2 rows, so with an odd section height the bottom row
				// stays black.
				DrawBlock(canvas, grayColor, SKRect.Create(x, topHeight + botHeight, localWidth, pHeight / 2));
				color = (byte)(255 - color);
				grayColor = new SKColor(color, color, color);
				DrawBlock(canvas, grayColor, SKRect.Create(x, topHeight + botHeight + pHeight / 2, localWidth, pHeight / 2));
				x += localWidth;
				divisions++;
				if (divisions > testPattern.GrayScaleSteps)
				{
					divisions = 0;
				}
			}
		}

		/// <summary>
		/// Draws a fixed row of blocks across the bottom section: four blocks each round(0.1786 *
		/// width) wide, three narrow ones each round(0.0474 * width), and a last block that runs to
		/// the right edge. Example width 1920: the wide blocks are 343 each, ending at 1372; the
		/// narrow ones are 91 each, ending at 1645; the last is 275 wide.
		/// </summary>
		private static void DrawSMPTEPluge(SKCanvas canvas, SKSizeI size)
		{
			int topHeight = (int)(size.Height * 0.666f);
			int botHeight = (int)(size.Height * 0.0833333f);
			int plugeHeight = topHeight + botHeight;
			int pHeight = size.Height - plugeHeight;

			int pWidth = (int)Math.Round(size.Width * 0.1786);
			int x = 0;
			DrawBlock(canvas, new SKColor(0x00, 0x3E, 0x6A), SKRect.Create(x, plugeHeight, pWidth, pHeight));

			x += pWidth;
			DrawBlock(canvas, new SKColor(0xFF, 0xFF, 0xFF), SKRect.Create(x, plugeHeight, pWidth, pHeight));

			x += pWidth;
			DrawBlock(canvas, new SKColor(0x42, 0x00, 0x7A), SKRect.Create(x, plugeHeight, pWidth, pHeight));

			x += pWidth;
			DrawBlock(canvas, new SKColor(0x05, 0x05, 0x05), SKRect.Create(x, plugeHeight, pWidth, pHeight));

			x += pWidth;
			// The narrow width is set here, after x has moved past the four wide blocks.
			pWidth = (int)Math.Round(size.Width * 0.0474);
			DrawBlock(canvas, new SKColor(0x00, 0x00, 0x00), SKRect.Create(x, plugeHeight, pWidth, pHeight));

			x += pWidth;
			DrawBlock(canvas, new SKColor(0x05, 0x05, 0x05), SKRect.Create(x, plugeHeight, pWidth, pHeight));

			x += pWidth;
			DrawBlock(canvas, new SKColor(0x0A, 0x0A, 0x0A), SKRect.Create(x, plugeHeight, pWidth, pHeight));

			x += pWidth;
			DrawBlock(canvas, new SKColor(0x05, 0x05, 0x05), SKRect.Create(x, plugeHeight, size.Width - x, pHeight));
		}

		/// <summary>
		/// Stacks full-width grey bands from black at the top toward white, or the reverse when
		/// reversed. A step count of zero or less is written back to the pattern as 1, so the
		/// caller's object changes. Band height is the height divided by the steps, rounded up, so
		/// exactly the step count of bands reaches the bottom and the level for divisions equal to
		/// the step count is never drawn. Example: height 1080 with 10 steps gives 108-row bands at
		/// levels 0, 25, 51, ..., 229.
		/// </summary>
		private static void DrawHGrayScale(SKCanvas canvas, TestPattern testPattern, SKSizeI size)
		{
			int x = 0;
			int divisions = 0;
			if (testPattern.GrayScaleSteps <= 0)
			{
				testPattern.GrayScaleSteps = 1;
			}

			int fullHeight = Convert.ToInt32(size.Height);
			int barHeight = fullHeight / testPattern.GrayScaleSteps;
			if (fullHeight % testPattern.GrayScaleSteps > 0)
			{
				barHeight++;
			}

			while (x < size.Height)
			{
				// Float division gives the fraction of the way through the ramp; divisions never
				// exceeds the step count, so the product stays within 0 to 255 and the byte cast
				// does not wrap.
				byte color = (byte)((float)(divisions / (float)testPattern.GrayScaleSteps) * 255.0f);

				if (testPattern.IsGrayScaleReversed == true)
				{
					color = (byte)(255 - color);
				}

				SKColor grayColor = new SKColor(color, color, color);
				DrawBlock(canvas, grayColor, SKRect.Create(0, x, size.Width, barHeight));
				x += barHeight;
				divisions++;
				if (divisions > testPattern.GrayScaleSteps)
				{
					divisions = 0;
				}
			}
		}

		/// <summary>
		/// Same ramp as DrawHGrayScale, laid out as full-height columns from left to right. A
		/// non-positive step count is written back the same way, and column width is rounded up the
		/// same way.
		/// </summary>
		private static void DrawVGrayScale(SKCanvas canvas, TestPattern testPattern, SKSizeI size)
		{
			int x = 0;
			int divisions = 0;
			if (testPattern.GrayScaleSteps <= 0)
			{
				testPattern.GrayScaleSteps = 1;
			}

			int fullWidth = Convert.ToInt32(size.Width);
			int barWidth = fullWidth / testPattern.GrayScaleSteps;
			if (fullWidth % testPattern.GrayScaleSteps > 0)
			{
				barWidth++;
			}

			while (x < size.Width)
			{
				byte color = (byte)((float)(divisions / (float)testPattern.GrayScaleSteps) * 255.0f);

				if (testPattern.IsGrayScaleReversed == true)
				{
					color = (byte)(255 - color);
				}

				SKColor grayColor = new SKColor(color, color, color);
				DrawBlock(canvas, grayColor, SKRect.Create(x, 0, barWidth, size.Height));
				x += barWidth;
				divisions++;
				if (divisions > testPattern.GrayScaleSteps)
				{
					divisions = 0;
				}
			}
		}

		/// <summary>
		/// Draws the ramp as columns in two bands. The top band runs from row 0 to 20 rows above
		/// the middle. The bottom band, with each level inverted, runs from 20 rows below the
		/// middle to the bottom, leaving a 40-row black gap across the centre. Example height 1080:
		/// top band rows 0 to 520, bottom band rows 560 to 1080.
		/// </summary>
		private static void DrawSplitGrayScale(SKCanvas canvas, TestPattern testPattern, SKSizeI size)
		{
			int x = 0;
			int divisions = 0;

			int fullWidth = Convert.ToInt32(size.Width);
			// As in the other greyscale modes, a non-positive step count is changed to 1.
			if (testPattern.GrayScaleSteps <= 0)
			{
				testPattern.GrayScaleSteps = 1;
			}

			int barWidth = fullWidth / testPattern.GrayScaleSteps;
			if (fullWidth % testPattern.GrayScaleSteps > 0)
			{
				barWidth++;
			}

			while (x < size.Width)
			{
				byte color = (byte)((float)(divisions / (float)testPattern.GrayScaleSteps) * 255.0f);

				if (testPattern.IsGrayScaleReversed == true)
				{
					color = (byte)(255 - color);
				}

				SKColor grayColor = new SKColor(color, color, color);
				DrawBlock(canvas, grayColor, SKRect.Create(x, 0, barWidth, size.Height / 2.0f - 20));

				color = (byte)(255 - color);
				grayColor = new SKColor(color, color, color);
				DrawBlock(canvas, grayColor, SKRect.Create(x, size.Height / 2.0f + 20, barWidth, size.Height / 2.0f - 20));

				x += barWidth;
				divisions++;
				if (divisions > testPattern.GrayScaleSteps)
				{
					divisions = 0;
				}
			}
		}

		/// <summary>
		/// Alternates one-pixel columns, white on even x and black on odd, across the full width.
		/// </summary>
		private static void DrawVPixelOnOff(SKCanvas canvas, TestPattern testPattern, SKSizeI size)
		{
			for (int i = 0; i < size.Width; i++)
			{
				if (i % 2 == 0)
				{
					DrawLine(canvas, SKColors.White, 1, new SKPoint(i, 0), new SKPoint(i, size.Height));
				}
				else
				{
					DrawLine(canvas, SKColors.Black, 1, new SKPoint(i, 0), new SKPoint(i, size.Height));
				}
			}
		}

		/// <summary>
		/// Fills a 512 x 512 tile pixel by pixel, with red from the column, green from the row and
		/// blue from their average. A bitmap shader then repeats that tile over the canvas. The
		/// byte casts keep only the low eight bits in the default unchecked context, so each
		/// channel ramps 0 to 255 twice across the tile: column 300 gives red 44.
		/// </summary>
		private static void DrawColorGradient8Bit(SKCanvas canvas, TestPattern testPattern, SKSizeI size)
		{
			SKColor start = SKColors.Red;
			SKColor end = SKColors.Green;
			SKColor end2 = SKColors.Blue;
			using (SKBitmap sourceBitmap = new SKBitmap(width: 512, height: 512, isOpaque: false))
			{
				using (SKCanvas graphics = new SKCanvas(sourceBitmap))
				{
					for (int ugly = 0; ugly < 512; ugly++)
					{
						for (int ru = 0; ru < 512; ru++)
						{
							byte red = start == SKColors.Red ? (byte)ru : (byte)0;
							byte green = end == SKColors.Green ? (byte)ugly : (byte)0;
							byte blue = end2 == SKColors.Blue ? (byte)((ru + ugly) / 2) : (byte)0;
							sourceBitmap.SetPixel(x: ru, y: ugly, new SKColor(red, green, blue));
						}
					}
				}

				using (var pen = new SKPaint())
				{
					// The shader reads sourceBitmap, so the fill must happen here, before the
					// enclosing using block disposes the bitmap.
					pen.Shader = SKShader.CreateBitmap(sourceBitmap, SKShaderTileMode.Repeat, SKShaderTileMode.Repeat);
					canvas.DrawRect(SKRect.Create(0, 0, size.Width, size.Height), pen);
				}
			}
		}

		/// <summary>
		/// Draws three stacked horizontal gradients, from black at the left edge to pure red, green
		/// and blue at the right. Each band is the height divided by three, rounded up: height 1080
		/// gives 360 rows.
		/// </summary>
		private static void DrawColorRange8Bit(SKCanvas canvas, TestPattern testPattern, SKSizeI size)
		{
			int calcHeight = size.Height;
			int divHeight = calcHeight / 3;
			if (calcHeight % 3 > 0)
			{
				divHeight++;
			}

			using (var linPen1 = new SKPaint())
			{
				linPen1.Shader = SKShader.CreateLinearGradient(new SKPoint(0, 0), new SKPoint(size.Width, 0), new SKColor[] { SKColors.Black, SKColors.Red }, null, SKShaderTileMode.Clamp);
				canvas.DrawRect(SKRect.Create(0f, 0f, size.Width, divHeight), linPen1);
			}

			using (var linPen1 = new SKPaint())
			{
				linPen1.Shader = SKShader.CreateLinearGradient(new SKPoint(0, 0), new SKPoint(size.Width, 0), new SKColor[] { SKColors.Black, SKColors.Green }, null, SKShaderTileMode.Clamp);
				// This rectangle is two bands tall and reaches past its own band; the blue band
				// drawn next covers the lower part, so the order of the three draws matters.
				canvas.DrawRect(SKRect.Create(0f, divHeight, size.Width, (divHeight * 2)), linPen1);
			}

			using (var linPen1 = new SKPaint())
			{
				linPen1.Shader = SKShader.CreateLinearGradient(new SKPoint(0, 0), new SKPoint(size.Width, 0), new SKColor[] { SKColors.Black, SKColors.Blue }, null, SKShaderTileMode.Clamp);
				canvas.DrawRect(SKRect.Create(0f, (divHeight * 2), size.Width, (divHeight * 3)), linPen1);
			}
		}

		/// <summary>
		/// In Ramp mode the whole canvas first gets alternating one-pixel white and black columns,
		/// then a row of labelled grey blocks is drawn over them. In OnOff50 mode the left half has
		/// white lines on even rows over black, and the right half is solid grey 0x80. Any other
		/// gamma mode leaves the canvas black.
		/// </summary>
		private static void DrawGamma(SKCanvas canvas, TestPattern testPattern, SKSizeI size)
		{
			if (testPattern.GammaMode == GammaMode.Ramp)
			{
				DrawVPixelOnOff(canvas, testPattern, size);
				SKColor color = SKColors.Black;
				int currentX = 0;
				int currentY = (int)(size.Height * 0.1666666f);
				int divisions = 0;
				int value = 0;
				// The 13 blocks cover the width, each 1/13 of it, at a fixed height of 300 pixels
				// from one sixth of the way down. The labels run from 3.0 down to 0.6, which is
				// the tabled value over 10. Each block is at least one pixel wide.
				int width = Math.Max(1, (int)(size.Width / 13f));
				while (currentX < size.Width)
				{
					switch (divisions)
					{
						case 0:
							color = new SKColor(0xCA, 0xCA, 0xCA);
							value = 30;
							break;

						case 1:
							color = new SKColor(0xC6, 0xC6, 0xC6);
							value = 28;
							break;

						case 2:
							color = new SKColor(0xC4, 0xC4, 0xC4);
							value = 26;
							break;

						case 3:
							color = new SKColor(0xBE, 0xBE, 0xBE);
							value = 24;
							break;

						case 4:
							color = new SKColor(0xBA, 0xBA, 0xBA);
							value = 22;
							break;

						case 5:
							color = new SKColor(0xB4, 0xB4, 0xB4);
							value = 20;
							break;

						case 6:
							color = new SKColor(0xAE, 0xAE, 0xAE);
							value = 18;
							break;

						case 7:
							color = new SKColor(0xA4, 0xA4, 0xA4);
							value = 16;
							break;

						case 8:
							color = new SKColor(0x9C, 0x9C, 0x9C);
							value = 14;
							break;

						case 9:
							color = new SKColor(0x8E, 0x8E, 0x8E);
							value = 12;
							break;

						case 10:
							color = new SKColor(0x80, 0x80, 0x80);
							value = 10;
							break;

						case 11:
							color = new SKColor(0x6A, 0x6A, 0x6A);
							value = 8;
							break;

						case 12:
							color = new SKColor(0x50, 0x50, 0x50);
							value = 6;
							break;
					}

					// The label's baseline is the block's top edge, so the yellow text sits just
					// above the block rather than inside it. If 13 blocks fall short of the width,
					// the switch wraps back to the first shade: width 1920 gives blocks 147 wide
					// ending at 1911, and a fourteenth 3.0 block fills the last 9 columns.
					DrawBlock(canvas, color, SKRect.Create(currentX, currentY, width, 300));
					float gammaDisplay = value / 10f;
					string message = string.Format("{0:f1}", gammaDisplay);
					DrawString(canvas, SKColors.Yellow, new SKPoint(currentX, currentY), 20, message);
					currentX += width;
					divisions++;
					if (divisions > 12)
					{
						divisions = 0;
					}
				}
			}
			else if (testPattern.GammaMode == GammaMode.OnOff50)
			{
				using (SKPaint linePen = new SKPaint { Color = SKColors.White, StrokeWidth = 1, IsStroke = true })
				{
					for (int y = 0; y < size.Height; y++)
					{
						if (y % 2 == 0)
						{
							canvas.DrawLine(x0: 0, y0: y, x1: size.Width / 2, y1: y, linePen);
						}
					}
				}

				using (SKPaint brush = new SKPaint { Color = new SKColor(0x80, 0x80, 0x80) })
				{
					int x = size.Width / 2;
					// This DrawRect overload takes x, y, width and height, so the rectangle starts
					// at the middle and is half the canvas wide.
					canvas.DrawRect(x, 0, x, size.Height, brush);
				}
			}
		}

		/// <summary>
		/// Alternates one-pixel rows, white on even y and black on odd, across the full height.
		/// </summary>
		private static void DrawHPixelOnOff(SKCanvas canvas, TestPattern testPattern, SKSizeI size)
		{
			for (int i = 0; i < size.Height; i++)
			{
				if (i % 2 == 0)
				{
					DrawLine(canvas, SKColors.White, 1, new SKPoint(0, i), new SKPoint(size.Width, i));
				}
				else
				{
					DrawLine(canvas, SKColors.Black, 1, new SKPoint(0, i), new SKPoint(size.Width, i));
				}
			}
		}

		/// <summary>
		/// Fills the canvas with a linear gradient from the foreground colour at the start edge to
		/// black at the opposite edge. An unknown direction logs a warning and leaves the black
		/// fill.
		/// </summary>
		private static void DrawSweep(SKCanvas canvas, TestPattern testPattern, SKSizeI size)
		{
			SKPoint start, end;
			var sweepDirection = testPattern.SweepDirection;
			switch (sweepDirection)
			{
				case SweepDirection.TopToBottom:
					start = new SKPoint(0, 0);
					end = new SKPoint(0, size.Height);
					break;
				case SweepDirection.BottomToTop:
					start = new SKPoint(0, size.Height);
					end = new SKPoint(0, 0);
					break;
				case SweepDirection.LeftToRight:
					start = new SKPoint(0, 0);
					end = new SKPoint(size.Width, 0);
					break;
				case SweepDirection.RightToLeft:
					start = new SKPoint(size.Width, 0);
					end = new SKPoint(0, 0);
					break;
				default:
					Trace.TraceWarning("Unsupported sweep direction: {0}", testPattern.SweepDirection);
					return;
			}

			using (var sweepPen = new SKPaint())
			{
				sweepPen.Shader = SKShader.CreateLinearGradient(start, end, new SKColor[] { testPattern.ForegroundColor, SKColors.Black }, null, SKShaderTileMode.Clamp);
				canvas.DrawRect(SKRect.Create(0f, 0f, size.Width, size.Height), sweepPen);
			}
		}

		/// <summary>
		/// Draws the pattern's text once, centred, at a size found by trial; empty or
		/// whitespace-only text draws nothing over the background.
		/// </summary>
		private static void DrawText(SKCanvas canvas, TestPattern testPattern, SKSizeI size)
		{
			string stringText = testPattern.Text;
			if (string.IsNullOrWhiteSpace(stringText))
			{
				return;
			}

			float maxWidth = size.Width * 0.5f;
			float maxHeight = size.Height * 0.5f;

			float fontSize = 1f;

			using (SKFont fond = new SKFont( SKTypeface.FromFamilyName("Segoe UI", SKFontStyle.Normal), fontSize))
			{
				using (var font = new SKPaint { IsAntialias = true })
				{
					// Grows the font in 0.25-point steps from 1 until the measured bounds exceed
					// half the canvas width or height. The loop stops at the first size that
					// exceeds a limit, and that size is the one drawn, so the text ends just over
					// half in one dimension.
					while (true)
					{
						fond.Size = fontSize;
						SKRect measuredSize1;
						fond.MeasureText(stringText, out measuredSize1, font);
						if ((measuredSize1.Width > maxWidth) || (measuredSize1.Height > maxHeight))
						{
							break;
						}

						fontSize += 0.25f;
					}

					fond.Size = fontSize;
					font.Color = testPattern.ForegroundColor;
					SKRect measuredSize;
					fond.MeasureText(stringText, out measuredSize, font);

					// The measured bounds are relative to the drawing origin on the baseline, so
					// Left and Top are subtracted to centre the visible glyphs rather than the
					// origin. Example width 1920 with bounds width 960 and left 2: x = (1920 -
					// 960) / 2 - 2 = 478.
					float x = ((size.Width - measuredSize.Width) / 2.0f) - measuredSize.Left;
					float y = ((size.Height - measuredSize.Height) / 2.0f) - measuredSize.Top;
					canvas.DrawText(stringText, x, y, SKTextAlign.Left, fond, font);
				}
			}
		}

		/// <summary>
		/// Tiles the canvas with letters: "L" in columns starting at x 0 and "R" in columns
		/// starting at x 64, each repeating every 128 pixels. With Both selected, the two letters
		/// alternate column by column.
		/// </summary>
		private static void DrawStereoscopic(SKCanvas canvas, TestPattern testPattern, SKSizeI size)
		{
			using (SKFont font = new SKFont(SKTypeface.FromFamilyName("Arial", SKFontStyle.Normal), 38))
			{
				using (var brush = new SKPaint { IsAntialias = true, Color = testPattern.ForegroundColor })
				{
					if( testPattern.StereoEye == StereoEye.Left
						|| testPattern.StereoEye == StereoEye.Both)
					{
						DrawStereoText(canvas, font, brush, hOffset: 0, text: "L", size: size, spacing: 64);
					}

					if (testPattern.StereoEye == StereoEye.Right
						|| testPattern.StereoEye == StereoEye.Both)
					{
						DrawStereoText(canvas, font, brush, hOffset: 64, text: "R", size: size, spacing: 64);
					}
				}
			}
		}

		/// <summary>
		/// Columns start at hOffset and step by twice the spacing, leaving room for the other
		/// letter's column; rows step by the spacing. Each letter is centred horizontally in its
		/// cell, with its baseline at the cell's vertical middle: with spacing 64, the first letter
		/// sits at (32 + hOffset, 32).
		/// </summary>
		private static void DrawStereoText(SKCanvas canvas, SKFont font, SKPaint paint, int hOffset, string text, SKSizeI size, int spacing)
		{
			for (int x = hOffset; x < size.Width; x += (spacing * 2))
			{
				for (int y = 0; y < size.Height; y += spacing)
				{
					float targX = (x + (spacing / 2));
					float targY = (y + (spacing / 2));
					canvas.DrawText(text, targX, targY, SKTextAlign.Center, font, paint);
				}
			}
		}

		/// <summary>
		/// Returns the preferred family name when a typeface comes back for it. It returns the
		/// default typeface's family name when none does or when the lookup throws.
		/// </summary>
		private static string GetAvailableFontFamily(string preferredFontFamily, List<SKFontStyle> fontStyles)
		{
			try
			{
				SKTypeface checkTypeface = SKTypeface.FromFamilyName(preferredFontFamily);
				if (checkTypeface != null)
				{
					return preferredFontFamily;
				}
			}
			catch (Exception)
			{
			}

			return SKTypeface.Default.FamilyName;
		}
	}
}

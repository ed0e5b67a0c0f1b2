using SkiaSharp;

using BitMiracle.LibTiff.Classic;

namespace FENVAVEL.Drawing.Extensions;

/// <summary>
/// Static geometry and bitmap helpers; the overloads come in pairs for the double-based and
/// int-based shape types.
/// </summary>
public static class DrawingHelper
{
	/// <summary>
	/// Returns true if the specified size's area is empty, i.e.: either the Width or Height values are 0
	/// </summary>
	/// <param name="size">Size</param>
	/// <returns></returns>
	public static bool IsEmptyArea(this Size size) => size.Width == 0 || size.Height == 0;

	/// <summary>
	/// Returns true if the specified size's area is empty, i.e.: either the Width or Height values are 0
	/// </summary>
	/// <param name="size">Size</param>
	/// <returns></returns>
	public static bool IsEmptyArea(this SizeI size) => size.Width == 0 || size.Height == 0;

	/// <summary>
	/// Returns true if the specified rectangle's area is empty, i.e.: either the Width or Height values are 0
	/// </summary>
	/// <param name="rectangle">Rectangle</param>
	/// <returns></returns>
	public static bool IsEmptyArea(this Rectangle rectangle) => rectangle.Width == 0 || rectangle.Height == 0;

	/// <summary>
	/// Returns true if the specified rectangle's area is empty, i.e.: either the Width or Height values are 0
	/// </summary>
	/// <param name="rectangle">Rectangle</param>
	/// <returns></returns>
	public static bool IsEmptyArea(this RectangleI rectangle) => rectangle.Width == 0 || rectangle.Height == 0;

	/// <summary>
	/// Calculate the bounding rectangle of a given collection of rectangles.
	/// </summary>
	/// <param name="rectangles">Rectangles</param>
	/// <returns></returns>
	public static Rectangle GetBounds(this IEnumerable<Rectangle> rectangles)
	{
		// A null or empty sequence yields Rectangle.Empty rather than a rectangle spanning the
		// sentinel extremes below.
		if (rectangles is null || !rectangles.Any()) return Rectangle.Empty;

		// The sentinels start inverted, so the first rectangle always replaces all four edges.
		double boundsLeft = double.MaxValue;
		double boundsTop = double.MaxValue;
		double boundsRight = double.MinValue;
		double boundsBottom = double.MinValue;

		foreach (Rectangle rectangle in rectangles)
		{
			if (rectangle.Left < boundsLeft) boundsLeft = rectangle.Left;
			if (rectangle.Top < boundsTop) boundsTop = rectangle.Top;
			if (rectangle.Right > boundsRight) boundsRight = rectangle.Right;
			if (rectangle.Bottom > boundsBottom) boundsBottom = rectangle.Bottom;
		}

		// For example, (0,0,10,10) and (20,5,5,5) give Left 0, Top 0, Right 25, Bottom 10, so the
		// result is (0,0,25,10).
		return new Rectangle(boundsLeft, boundsTop, boundsRight - boundsLeft, boundsBottom - boundsTop);
	}

	/// <summary>
	/// Calculate the bounding rectangle of a given collection of rectangles.
	/// </summary>
	/// <param name="rectangles">Rectangles</param>
	/// <returns></returns>
	public static RectangleI GetBounds(this IEnumerable<RectangleI> rectangles)
	{
		// A null or empty sequence yields RectangleI.Empty rather than a rectangle built from
		// int.MaxValue and int.MinValue.
		if (rectangles is null || !rectangles.Any()) return RectangleI.Empty;

		int boundsLeft = int.MaxValue;
		int boundsTop = int.MaxValue;
		int boundsRight = int.MinValue;
		int boundsBottom = int.MinValue;

		foreach (RectangleI rectangle in rectangles)
		{
			if (rectangle.Left < boundsLeft) boundsLeft = rectangle.Left;
			if (rectangle.Top < boundsTop) boundsTop = rectangle.Top;
			if (rectangle.Right > boundsRight) boundsRight = rectangle.Right;
			if (rectangle.Bottom > boundsBottom) boundsBottom = rectangle.Bottom;
		}

		// Right - Left can overflow int when the rectangles lie far apart at opposite extremes.
		return new RectangleI(boundsLeft, boundsTop, boundsRight - boundsLeft, boundsBottom - boundsTop);
	}

	/// <summary>
	/// Returns a new Rectangle with the specified point's coordinates subtracted from this Rectangle's coordinates
	/// </summary>
	/// <param name="rectangle">Rectangle</param>
	/// <param name="offset">Offset to subtract</param>
	/// <returns></returns>
	public static Rectangle SubtractLocation(this Rectangle rectangle, Point offset)
		=> new(rectangle.X - offset.X, rectangle.Y - offset.Y, rectangle.Width, rectangle.Height);

	/// <summary>
	/// Returns a new Rectangle with the specified point's coordinates subtracted from this Rectangle's coordinates
	/// </summary>
	/// <param name="rectangle">Rectangle</param>
	/// <param name="offset">Offset to subtract</param>
	/// <returns></returns>
	public static RectangleI SubtractLocation(this RectangleI rectangle, PointI offset)
		=> new(rectangle.X - offset.X, rectangle.Y - offset.Y, rectangle.Width, rectangle.Height);

	/// <summary>
	/// Calculates the angle in degrees of the vector going from this point to the target
	/// </summary>
	/// <param name="from">Origin Point</param>
	/// <param name="to">Destination point</param>
	/// <returns></returns>
	public static double GetAngleTo(this Point from, Point to)
	{
		double x = to.X - from.X;
		// Atan2 takes y first and returns a value in (-180, 180]. With Y growing downward, a
		// positive angle points below the origin.
		return Math.Atan2(to.Y - from.Y, x) * 180d / Math.PI;
	}

	/// <summary>
	/// Calculates the angle in degrees of the vector going from this point to the target
	/// </summary>
	/// <param name="from">Origin Point</param>
	/// <param name="to">Destination point</param>
	/// <returns></returns>
	public static double GetAngleTo(this PointI from, PointI to)
	{
		int x = to.X - from.X;
		// The int differences are widened to double by Atan2; identical points give 0.
		return Math.Atan2(to.Y - from.Y, x) * 180d / Math.PI;
	}

	/// <summary>
	/// Returns the Point at the specified rectangle's center
	/// </summary>
	/// <param name="rectangle">Rectangle</param>
	/// <param name="target">Target</param>
	/// <returns></returns>
	public static Point CenterTo(this Rectangle rectangle, Rectangle target)
	{
		Point targetCenter = target.Center;
		// Returns the top-left corner that centres this rectangle on the target, not the centre
		// point itself. For example, width 10 on a target centred at X=50 gives X=45.
		return new Point(targetCenter.X - (rectangle.Width / 2), targetCenter.Y - (rectangle.Height / 2));
	}

	/// <summary>
	/// Returns the Point at the specified rectangle's center
	/// </summary>
	/// <param name="rectangle">Rectangle</param>
	/// <param name="target">Target</param>
	/// <returns></returns>
	public static PointI CenterTo(this RectangleI rectangle, RectangleI target)
	{
		PointI targetCenter = target.Center;
		// Integer halving drops the odd pixel, so width 11 is offset by 5.
		return new PointI(targetCenter.X - (rectangle.Width / 2), targetCenter.Y - (rectangle.Height / 2));
	}

	/// <summary>
	/// Downscale the specified size to the specified maximum dimensions, while also maintaining the specified aspect ratio if necessary.
	/// </summary>
	/// <param name="width">Width</param>
	/// <param name="height">Height</param>
	/// <param name="maxWidth">Maximum width</param>
	/// <param name="maxHeight">Maximum height</param>
	/// <param name="maxPixels">Maximum total pixels</param>
	/// <param name="maintainAspectRatio">Maintain aspect ration during downscaling</param>
	/// <param name="widthDivisibleBy">Adjust the resulting width to be divisible by this value</param>
	/// <param name="heightDivisibleBy">Adjust the resulting height to be divisible by this value</param>
	/// <returns></returns>
	public static SizeI DownscaleToMaximumSize(int width, int height, int maxWidth, int maxHeight, int maxPixels, bool maintainAspectRatio, int widthDivisibleBy = 1, int heightDivisibleBy = 1)
	{
		int newWidth = width;
		int newHeight = height;

		// The ratio is taken from the original size and reused by every later step. A height of 0
		// makes it infinite, or NaN when the width is also 0.
		double ratio = (double)width / height;

		// A limit of 0 or less disables that axis; sizes already within limits pass through to the
		// pixel and divisibility steps.
		if ((maxWidth > 0 && width > maxWidth) || (maxHeight > 0 && height > maxHeight))
		{
			if (maintainAspectRatio)
			{
				// Resize to fit within maximum width
				if (maxWidth > 0 && width > maxWidth)
				{
					newWidth = maxWidth;
					// Convert.ToInt32 rounds half to even, while the fallback branches truncate.
					// For example, 1920x1080 with maxWidth 1280 gives 1280x720.
					newHeight = Convert.ToInt32(newWidth / ratio);

					if (maxHeight > 0 && newHeight > maxHeight)
					{
						newHeight = maxHeight;
						// Refit to the height limit when the width limit alone still leaves the
						// image too tall.
						newWidth = (int)(maxHeight * ratio);
					}
				}
				// Resize to fit within maximum height
				else if (maxHeight > 0 && height > maxHeight)
				{
					newHeight = maxHeight;
					newWidth = Convert.ToInt32(maxHeight * ratio);

					if (maxWidth > 0 && newWidth > maxWidth)
					{
						newWidth = maxWidth;
						newHeight = (int)(maxWidth / ratio);
					}
				}
			}
			else
			{
				if (maxWidth > 0 && width > maxWidth) newWidth = maxWidth;
				if (maxHeight > 0 && height > maxHeight) newHeight = maxHeight;
			}
		}

		// Applied after the width and height limits. Both sides scale by the square root, so the
		// area drops to about maxPixels. For example, 4000x3000 with maxPixels 3000000 gives a
		// factor of about 0.5 and a size of 2000x1500.
		if (maxPixels > 0)
		{
			int pixelCount = newWidth * newHeight;
			if (pixelCount > maxPixels)
			{
				double downscaleRatio = Math.Sqrt(maxPixels / (double)pixelCount);

				newWidth = (int)(newWidth * downscaleRatio);
				newHeight = (int)(newHeight * downscaleRatio);
			}
		}

		// Resize width to be divisible by the provided integer.
		int widthRemainder = newWidth % widthDivisibleBy;
		if (widthRemainder > 0)
		{
			newWidth -= widthRemainder;
			// Reconvert to maintain proper aspect ratio.
			if (maintainAspectRatio) newHeight = (int)(newWidth / ratio);
		}

		// Resize height to be divisible by the provided integer.
		int heightRemainder = newHeight % heightDivisibleBy;
		if (heightRemainder > 0)
		{
			newHeight -= heightRemainder;

			// Reconvert to maintain proper aspect ratio.
			if (maintainAspectRatio) newWidth = (int)(newHeight * ratio);
		}

		return new SizeI(newWidth, newHeight);
	}

	/// <summary>
	/// Grows a size until it reaches the minimums. Limits of 0 or less are ignored; sizes already
	/// large enough are returned unchanged.
	/// </summary>
	public static SizeI UpscaleToMinimumSize(int width, int height, int minWidth, int minHeight, bool maintainAspectRatio)
	{
		int newWidth = width;
		int newHeight = height;

		if ((minWidth > 0 && width < minWidth) || (minHeight > 0 && height < minHeight))
		{
			if (maintainAspectRatio)
			{
				double ratio = (double)width / height;

				// Resize to fit within minimum width
				if (minWidth > 0)
				{
					newWidth = Math.Max(width, minWidth);
					// The width never drops below its current value, even when only the height
					// was too small.
					newHeight = (int)(newWidth / ratio);

					// Raises the height to minHeight when the derived height falls short of it.
					if (minHeight > 0 && newHeight < minHeight)
					{
						newHeight = minHeight;
						newWidth = (int)(minHeight * ratio);
					}
				}
				// Resize to fit within minimum height
				else
				{
					newHeight = minHeight;
					newWidth = (int)(minHeight * ratio);
				}
			}
			else
			{
				if (minWidth > 0 && width < minWidth) newWidth = minWidth;
				if (minHeight > 0 && height < minHeight) newHeight = minHeight;
			}
		}

		return new SizeI(newWidth, newHeight);
	}

	/// <summary>
	/// Fits width x height into scaledWidth x scaledHeight, keeping the aspect ratio. For example,
	/// 1920x1080 into 1000x1000 gives 1000x562.
	/// </summary>
	public static SizeI ScaleToNewSize(int width, int height, int scaledWidth, int scaledHeight)
	{
		int newWidth = scaledWidth;
		int newHeight = scaledHeight;

		if (width != scaledWidth || height != scaledHeight)
		{
			// Maintain current aspect ratio when resizing to the new dimensions.
			double ratio = (double)width / height;
			newHeight = (int)(newWidth / ratio);

			if (newHeight > scaledHeight)
			{
				newHeight = scaledHeight;
				newWidth = (int)(scaledHeight * ratio);
			}
		}

		return new SizeI(newWidth, newHeight);
	}

	/// <summary>
	/// Trims a destination rectangle to the destination bounds and shrinks the source rectangle by
	/// the same proportion. The tuple returns the source first and the visible destination second.
	/// </summary>
	public static (Rectangle visible, Rectangle destination) LimitClipAreaToWithinDestinationBounds(
		Rectangle sourceClipArea,
		Rectangle destinationClipArea,
		Rectangle destinationBounds)
	{
		// The source is adjusted only when clipping changed the destination's size.
		Rectangle visibleDestinationClipArea = Rectangle.Intersect(destinationClipArea, destinationBounds);

		if (visibleDestinationClipArea.Width != destinationClipArea.Width || visibleDestinationClipArea.Height != destinationClipArea.Height)
		{
			// Calculate ratio between source and destination
			double xRatio = sourceClipArea.Width / destinationClipArea.Width;
			// These are source units per destination unit. For example, a 200-wide source drawn
			// 100 wide gives an xRatio of 2, so 10 clipped destination pixels remove 20 source
			// pixels.
			double yRatio = sourceClipArea.Height / destinationClipArea.Height;

			// Make adjustments to the source clip area to stay inside the destination clip area bounds
			if (destinationClipArea.X < 0) sourceClipArea.X += Math.Abs(destinationClipArea.X * xRatio);
			// Only a negative destination origin shifts the source start; clipping on the right or
			// bottom is handled by the Width and Height reductions.
			if (destinationClipArea.Y < 0) sourceClipArea.Y += Math.Abs(destinationClipArea.Y * yRatio);
			if (visibleDestinationClipArea.Width < destinationClipArea.Width) sourceClipArea.Width -= (destinationClipArea.Width - visibleDestinationClipArea.Width) * xRatio;
			if (visibleDestinationClipArea.Height < destinationClipArea.Height) sourceClipArea.Height -= (destinationClipArea.Height - visibleDestinationClipArea.Height) * yRatio;
		}

		return (sourceClipArea, visibleDestinationClipArea);
	}

	/// <summary>
	/// Integer variant: the ratios are fractional and the source adjustments are truncated to
	/// whole pixels.
	/// </summary>
	public static (RectangleI visible, RectangleI destination) LimitClipAreaToWithinDestinationBounds(
		RectangleI sourceClipArea,
		RectangleI destinationClipArea,
		RectangleI destinationBounds)
	{
		RectangleI visibleDestinationClipArea = RectangleI.Intersect(new RectangleI[] { destinationClipArea, destinationBounds });

		if (visibleDestinationClipArea.Width != destinationClipArea.Width || visibleDestinationClipArea.Height != destinationClipArea.Height)
		{
			// Calculate ratio between source and destination
			double xRatio = (double)sourceClipArea.Width / destinationClipArea.Width;
			// For example, a 250-wide source on a 100-wide destination gives an xRatio of 2.5.
			double yRatio = (double)sourceClipArea.Height / destinationClipArea.Height;

			// Make adjustments to the source clip area to stay inside the destination clip area bounds
			if (destinationClipArea.X < 0) sourceClipArea.X += (int)Math.Abs(destinationClipArea.X * xRatio);
			if (destinationClipArea.Y < 0) sourceClipArea.Y += (int)Math.Abs(destinationClipArea.Y * yRatio);
			if (visibleDestinationClipArea.Width < destinationClipArea.Width) sourceClipArea.Width -= (int)((destinationClipArea.Width - visibleDestinationClipArea.Width) * xRatio);
			if (visibleDestinationClipArea.Height < destinationClipArea.Height) sourceClipArea.Height -= (int)((destinationClipArea.Height - visibleDestinationClipArea.Height) * yRatio);
		}

		return (sourceClipArea, visibleDestinationClipArea);
	}

	/// <summary>
	/// Fills the specified image with a 16-bit depth color
	/// </summary>
	/// <param name="image">Image to fill</param>
	/// <param name="color">Color to use</param>
	/// <param name="destinationRectangle">If specified, only fills the destination area</param>
	public static void FillDeepColor(this SKBitmap image, DeepColor color, SKRectI destinationRectangle = default)
	{
		// Only 16-bit-per-channel RGBA layouts are accepted, because pixels are written as four
		// ushorts.
		if (image.ColorType != SKColorType.RgbaF16 && image.ColorType != SKColorType.Rgba16161616)
			throw new ArgumentException($"The image PixelFormat does not support 16-bit color depth: {image.ColorType}", nameof(image));

		// A fully transparent colour changes nothing.
		if (color.A == 0) return;

		// The default rectangle means the whole image.
		if (destinationRectangle == default) destinationRectangle = new(0, 0, image.Width, image.Height);

		SKRectI destRect = SKRectI.Intersect(destinationRectangle, new(0, 0, image.Width, image.Height));
		// Clipping to the image keeps the pointer writes inside the pixel buffer.
		if (destRect.Width < 1 || destRect.Height < 1) return;

		ushort r = color.R;
		ushort g = color.G;
		ushort b = color.B;
		ushort a = color.A;
		bool f16 = image.ColorType == SKColorType.RgbaF16;
		ushort sr = ToStored(r, f16), sg = ToStored(g, f16), sb = ToStored(b, f16), sa = ToStored(a, f16);

		float fA = a / (float)ushort.MaxValue;

		// Always true after the type check above, so the RGB-only branch below is never taken.
		bool rgba = image.ColorType == SKColorType.RgbaF16 || image.ColorType == SKColorType.Rgba16161616;
		int stride = image.RowBytes;
		int bpp = image.BytesPerPixel;
		// The pixmap wraps the bitmap's own memory, so writes through it change the image in
		// place.
		SKPixmap pixmap = image.PeekPixels();

		// A translucent colour is composited source-over on each pixel; rows run in parallel
		// because each touches only its own memory.
		if (rgba && a < ushort.MaxValue)
			Parallel.For(destRect.Top, destRect.Bottom, y => {
				nint ptr = pixmap.GetPixels() + (y * stride);
				for (int x = destRect.Left; x < destRect.Right; x++) {
					unsafe
					{
						ushort* pixel = (ushort*)(ptr + (x * bpp));
						// A transparent pixel takes the colour as-is, which skips a blend.
						if (pixel[3] == 0) {
							*pixel = sr; pixel[1] = sg; pixel[2] = sb; pixel[3] = sa;
						} else {
							float sA = FromStored(pixel[3], f16) / (float)ushort.MaxValue;
							// Porter-Duff "over" alpha: with a pixel alpha of 0.5 and a colour
							// alpha of 0.5, the result is 0.75.
							float dA = sA + fA - (sA * fA);
							float oAF = fA / dA;
							float oAB = (sA * (1 - fA)) / dA;

							*pixel = ToStored((ushort)Math.Round(r * oAF + FromStored(*pixel, f16) * oAB), f16);
							pixel[1] = ToStored((ushort)Math.Round(g * oAF + FromStored(pixel[1], f16) * oAB), f16);
							pixel[2] = ToStored((ushort)Math.Round(b * oAF + FromStored(pixel[2], f16) * oAB), f16);
							pixel[3] = ToStored((ushort)Math.Round(dA * ushort.MaxValue), f16);
						}
					}
				}

			});
		else if (rgba)
			Parallel.For(destRect.Top, destRect.Bottom, y => {
				nint ptr = pixmap.GetPixels() + (y * stride);
				for (int x = destRect.Left; x < destRect.Right; x++) {
					unsafe
					{
						ushort* pixel = (ushort*)(ptr + (x * bpp));
						*pixel = sr; pixel[1] = sg; pixel[2] = sb; pixel[3] = sa;
					}
				}
			});
		else
			Parallel.For(destRect.Top, destRect.Bottom, y => {
				nint ptr = pixmap.GetPixels() + (y * stride);
				for (int x = destRect.Left; x < destRect.Right; x++) {
					unsafe
					{
						ushort* pixel = (ushort*)(ptr + (x * bpp));
						*pixel = r; pixel[1] = g; pixel[2] = b;
					}
				}
			});

		return;
	}

#if NET5_0_OR_GREATER
	private static ushort ToStored(ushort value, bool half)
		=> half ? BitConverter.HalfToUInt16Bits((Half)(value / (float)ushort.MaxValue)) : value;

	private static ushort FromStored(ushort stored, bool half)
		=> half ? (ushort)Math.Round((float)BitConverter.UInt16BitsToHalf(stored) * (double)ushort.MaxValue) : stored;
#else
	// netstandard2.0 has no Half: the channels stay as they are there.
	private static ushort ToStored(ushort value, bool half) => value;

	private static ushort FromStored(ushort stored, bool half) => stored;
#endif

	/// <summary>
	/// Writes a 4-sample, 16-bit big-endian RGBA TIFF in a single strip, scanline by scanline.
	/// </summary>
	public static void SaveBitmapAsTiff(SKBitmap image, string targetFile)
	{
		using Tiff tiff = Tiff.Open(targetFile, "w");
		// Tiff.Open returns null when the file cannot be created.
		if (tiff is null) throw new Exception($"Unable to create TIFF file: {targetFile}");

		int width = image.Width;
		int height = image.Height;

		//Set TIFF tags
		tiff.SetField(TiffTag.IMAGEWIDTH, width);
		tiff.SetField(TiffTag.IMAGELENGTH, height);
		tiff.SetField(TiffTag.SAMPLESPERPIXEL, 4); // RGBA
		tiff.SetField(TiffTag.BITSPERSAMPLE, 16);
		tiff.SetField(TiffTag.ORIENTATION, BitMiracle.LibTiff.Classic.Orientation.TOPLEFT);
		// All rows go in one strip, so the whole image is held in a single strip.
		tiff.SetField(TiffTag.ROWSPERSTRIP, height);
		tiff.SetField(TiffTag.XRESOLUTION, 96.0);
		tiff.SetField(TiffTag.YRESOLUTION, 96.0);
		tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
		tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
		tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.RGB);

		// Write image data
		for (int y = 0; y < height; y++)
		{
			byte[] bytes = new byte[width * 8]; // 8 bytes per pixel for 16-bit color

			for (int x = 0; x < width; x++)
			{
				// SKColor carries 8-bit channels, so each high byte holds the value and each low
				// byte is the same value masked, not true 16-bit precision.
				SKColor color = image.GetPixel(x, y);
				int index = x * 8;
				//Red = 0, Green = 1, Blue = 2, Alpha = 3
				bytes[index] = (byte)(color.Red >> 8);
				bytes[index + 1] = (byte)(color.Red & 0xFF);
				bytes[index + 2] = (byte)(color.Green >> 8);
				bytes[index + 3] = (byte)(color.Green & 0xFF);
				bytes[index + 4] = (byte)(color.Blue >> 8);
				bytes[index + 5] = (byte)(color.Blue & 0xFF);
				bytes[index + 6] = (byte)(color.Alpha >> 8);
				bytes[index + 7] = (byte)(color.Alpha & 0xFF);
			}

			// Scanlines must be written in order from row 0.
			tiff.WriteScanline(bytes, y);
		}
	}

	/// <summary>
	/// Decodes any TIFF that LibTiff can convert to 8-bit RGBA. Deeper images lose precision.
	/// </summary>
	public static SKBitmap LoadTiffToSKBitmap(MemoryStream tifImage)
	{
		using Tiff tiff = Tiff.ClientOpen("in-memory", "r", tifImage, new TiffStream());

		int width = tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
		int height = tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt();

		int[] raster = new int[width * height];

		// TOPLEFT orientation makes the raster row order match the SKBitmap row order.
		tiff.ReadRGBAImageOriented(width, height, raster, BitMiracle.LibTiff.Classic.Orientation.TOPLEFT);

		// Convert raster data to pixels for SKBitmap
		SKColor[] pixels = new SKColor[width * height];
		for (int y = 0; y < height; y++)
		{
			for (int x = 0; x < width; x++)
			{
				int index = (y * width) + x;
				int value = raster[index];
				pixels[index] = new SKColor(
					red: (byte)Tiff.GetR(value),
					green: (byte)Tiff.GetG(value),
					blue: (byte)Tiff.GetB(value),
					alpha: (byte)Tiff.GetA(value)
				);
			}
		}

		// The bitmap uses SkiaSharp's default colour type, not the source's depth.
		return new SKBitmap(width, height) { Pixels = pixels };
	}

	/// <summary>
	/// Duplicates the specified bitmap, trims out the parts that fall outside the bounds of the specified rectangle
	/// </summary>
	/// <param name="bitmap">Original</param>
	/// <param name="rectangle">Area to crop</param>
	/// <returns>A new bitmap</returns>
	public static SKBitmap GetNewBitmap(this SKBitmap bitmap, RectangleI rectangle, Color bgColor = default)
	{
		// A full-size crop with no background is just a copy.
		if (bgColor.A == 0 && rectangle == new RectangleI(0, 0, bitmap.Width, bitmap.Height))
			return bitmap.Copy();

		// Areas of the crop outside the source stay transparent unless a background colour is
		// given.
		SKBitmap output = new SKBitmap(rectangle.Width, rectangle.Height, bitmap.ColorType, bitmap.AlphaType);
		using SKCanvas canvas = new SKCanvas(output);
		if (bgColor.A > 0) canvas.Clear((SKColor)bgColor);
		SKRect destRect = SKRect.Create(0, 0, rectangle.Width, rectangle.Height);
		canvas.DrawBitmap(bitmap, SKRect.Create(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height), destRect);

		return output;
	}

	public static SizeI GetImageDimensions(string fileName)
	{
		// A missing file returns SizeI.Empty instead of throwing.
		if (!File.Exists(fileName)) return SizeI.Empty;

		using FileStream stream = File.OpenRead(fileName);
		using SKBitmap image = SKBitmap.Decode(stream);
		return new(image.Width, image.Height);
	}

	public static int Scale(this int self, double scaleFactor)
		=> scaleFactor == 1d ? self : (int)(self * scaleFactor);

	public static RectangleI AbsoluteFrom(this RectangleI rect, RectangleI parent)
		=> new(rect.X + parent.X, rect.Y + parent.Y, rect.Width, rect.Height);

	public static RectangleI RelativeTo(this RectangleI rect, RectangleI parent)
		=> new(rect.X - parent.X, rect.Y - parent.Y, rect.Width, rect.Height);
}

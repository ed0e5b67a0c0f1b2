using FENVAVEL.Drawing;
using FENVAVEL.Logging;
using System;
using System.IO;

namespace Calrevel.Drawing
{
    /// <summary>
    /// The ImageUtils class provides helper functions for image files.
    /// </summary>
    public static class ImageUtils
    {
        /// <summary>
        /// Gets the width and height of an image file.
        /// </summary>
        /// <param name="imageFile">The file to get the size for.</param>
        /// <returns>Returns the size of the image.</returns>
        public static SizeI GetImageSize(string imageFile)
        {
            try
            {
                // Opening the file and decoding the image can both fail, and any exception is
                // logged and turned into a zero size.
                using (FileStream file = File.OpenRead(imageFile))
                {
                    // Decode returns null for data it cannot read; the null access throws inside
                    // the try, so this also ends in a zero size.
                    using (var bitmap = SkiaSharp.SKBitmap.Decode(file))
                    {
                        // image stats
                        return new SizeI(bitmap.Width, bitmap.Height);
                    }
                }
            }
            catch (Exception e)
            {
                TraceQueue.Warn(typeof(ImageUtils), "Error getting image size from " + imageFile + ": " + e.Message);
            }

            // A zero size is the failure value, so callers must check for 0 x 0 rather than catch.
            return new SizeI(0, 0);
        }

        /// <summary>
        /// Gets the image format based on extension of the filename.
        /// </summary>
        /// <param name="fileName">The name of the file of which to get the format.</param>
        /// <returns>The appropriate image format enumeration for the extension.</returns>
        public static ImageFormat GetImageFormat(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentException("fileName cannot be null or empty.");

            // The check is case-insensitive, so ".PNG" also maps to Png.
            string extension = Path.GetExtension(fileName);

            switch (extension.ToLower())
            {
                case ".bmp": return ImageFormat.Bmp;
                case ".png": return ImageFormat.Png;
                case ".jpg":
                case ".jpeg": return ImageFormat.Jpeg;
                case ".tif":
                case ".tiff": return ImageFormat.Tiff;
                case ".gif": return ImageFormat.Gif;
                case ".ico": return ImageFormat.Ico;
                case ".webp": return ImageFormat.Webp;
                // An unknown extension or no extension gives Bmp, the same as a real .bmp file.
                default: return ImageFormat.Bmp;
            }
        }
    }
}

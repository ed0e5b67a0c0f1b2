using FENVAVEL.Drawing;
using System;

namespace Calrevel.Drawing
{
    /// <summary>
    /// Sizes are scaled to fit inside a maximum box without changing their aspect ratio.
    /// </summary>
    public static class SizeUtils
    {
        /// <summary>
        /// This function takes a size and makes it maintain it's aspect
        /// ratio for display while being constricted to the given bounds.
        /// </summary>
        /// <param name="rawSize">The size of the source image</param>
        /// <param name="maxSize">The maximum size of the image to maintain aspect ratio for.</param>
        /// <returns>Returns the constrained size for displaying without distortion.</returns>
        public static SizeI FindConstrainedSize(SizeI rawSize, SizeI maxSize)
        {
            // maximum bounds of the thumbnail
            int maxWidth = maxSize.Width;
            int maxHeight = maxSize.Height;

            // the actual size of the image
            int realWidth = rawSize.Width;
            int realHeight = rawSize.Height;

            // optimize constraints while maintaining aspect ratio
            SizeI result = new SizeI(realWidth, realHeight);

            // resize without distorting image
            if (realWidth > maxWidth || realHeight > maxHeight)
            {
                float realratio = (float)rawSize.Width / (float)rawSize.Height;
                float maxratio = (float)maxSize.Width / (float)maxSize.Height;

                // A wider box than the image means height is the limit: a 400x300 image in a
                // 200x100 box gives 133x100.
                if (maxratio > realratio)
                {
                    // maintain height
                    result.Height = maxHeight;
                    result.Width = (int)Math.Round(maxHeight * realratio);
                }
                else
                {
                    // maintain width
                    result.Width = maxWidth;
                    result.Height = (int)Math.Round(maxWidth / realratio);
                }
            }
            return result;
        }
    }
}

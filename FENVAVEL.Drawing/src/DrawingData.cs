/*
 * Holds one computed layout result (a total size, six rectangles and a flag) that is fixed at
 * construction and read-only afterwards, because every setter is private.
 */
using System.Drawing;

namespace FENVAVEL.Drawing
{
    public class DrawingData
    {
        public Size TotalSize { get; private set; }
        public Rectangle SourceBounds { get; private set; }
        public Rectangle BorderBounds { get; private set; }
        public Rectangle ContentBounds { get; private set; }
        public Rectangle ShadowBounds { get; private set; }
        public Rectangle TextBounds { get; private set; }
        public bool ExceededMaxSize { get; private set; }

        /// <summary>
        /// Copies each argument into its property unchanged and without checks, so empty or
        /// overlapping rectangles are stored exactly as given.
        /// </summary>
        public DrawingData(Size totalSize, Rectangle sourceBounds, Rectangle borderBounds, Rectangle contentBounds, Rectangle shadowBounds, Rectangle textBounds, bool exceededMaxSize)
        {
            TotalSize = totalSize;
            SourceBounds = sourceBounds;
            BorderBounds = borderBounds;
            ContentBounds = contentBounds;
            ShadowBounds = shadowBounds;
            TextBounds = textBounds;
            ExceededMaxSize = exceededMaxSize;
        }
    }
}

/*
 * Hard-coded canvas limits for one bit depth, with the pixel ceiling equal to maximum width times
 * maximum height.
 */
namespace FENVAVEL.Util
{
    public class EVLEDEX10BitCanvasLimits : ICanvasLimits
    {
        #region ICanvasLimits Members

        public int MinWidth => 1280;
        public int MinHeight => 720;
        public int MaxWidth => 109824;
        public int MaxHeight => 6480;
        /// <summary>
        /// 109824 * 6480 = 711,659,520, which fits in an int.
        /// </summary>
        public int MaxPixels => MaxWidth * MaxHeight;

        #endregion
    }
}

namespace Calrevel.Net
{
    /// <summary>
    /// How a slide layer moves in (and, reversed, out); sent as its number in SLR. Cut is zero, so an unset type cuts.
    /// </summary>
    public enum SlideTransitionType
    {
        Cut, Remove, Ascend, Compress, CurveUp, Descend, EaseIn, Expand, Fade, FadedZoom, Glide, Magnify, RiseUp, SpiralIn, Stretch, Zoom
    }
}

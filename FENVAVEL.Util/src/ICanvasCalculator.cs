/*
 * Contract for canvas size checks, clamping, area-based width and height limits, step rounding and
 * the stereoscopic pixel-space offset, with limits chosen per bit depth. CanvasCalculator
 * implements it.
 */
using FENVAVEL.Data;
using FENVAVEL.Drawing;

namespace FENVAVEL.Util
{
    public interface ICanvasCalculator
    {
        bool IsValid(BitDepth bits, int width, int height);
        SizeI ValidateSize(BitDepth bit, int width, int height);

        int GetNewWidth(BitDepth bits, int height);
        int GetNewHeight(BitDepth bits, int width);

        int GetSteppedWidth(BitDepth bit, int width);
        int GetSteppedHeight(BitDepth bit, int height);
        /// <summary>
        /// Rounds newValue to a multiple of stepSize in the direction it moved from previousValue.
        /// </summary>
        int GetNextStep(int previousValue, int newValue, int stepSize);

        (int MinWidth, int MinHeight, int MaxWidth, int MaxHeight, int MaxArea) GetCanvasLimits(BitDepth bit);

        int GetStereoscopicPixelSpaceOffset(RectangleI r);
    }
}

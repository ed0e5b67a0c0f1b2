/*
 * Checks and adjusts canvas dimensions against the limits in Constants, and rounds widths, heights
 * and pixel-space edges to step boundaries. Every sizing method reads its limits through
 * GetCanvasLimits, which returns the same values for every bit depth, so the BitDepth argument
 * does not change any result. ValidateSize clamps each axis first and only then applies the area
 * limit through GetNewWidth. The stepping helpers add the preserved border sizes from Constants
 * before rounding or capping.
 */
using System;
using FENVAVEL.Data;
using FENVAVEL.Drawing;

namespace FENVAVEL.Util
{
    public class CanvasCalculator : ICanvasCalculator
    {
        public bool IsValid(BitDepth bit, int width, int height)
        {
            var limits = GetCanvasLimits(bit);
            // The && chain stops at the first failed range check, so the product width*height is
            // only computed once both sides are within their maximums.
            return (width >= limits.MinWidth &&
                    width <= limits.MaxWidth &&
                    height >= limits.MinHeight &&
                    height <= limits.MaxHeight &&
                    width*height <= limits.MaxArea);
        }

        public SizeI ValidateSize(BitDepth bit, int width, int height)
        {
            var limits = GetCanvasLimits(bit);

            if (width < limits.MinWidth)
                width = limits.MinWidth;
            else
            if (width > limits.MaxWidth)
                width = limits.MaxWidth;

            if (height < limits.MinHeight)
                height = limits.MinHeight;
            else
            if (height > limits.MaxHeight)
                height = limits.MaxHeight;

            // Height is already inside its range here, so GetNewWidth cannot return 0, and its
            // floor division keeps the new width times height at or below MaxArea.
            if (width*height > limits.MaxArea)
                width = GetNewWidth(bit, height);

            return new SizeI(width, height);
        }

        public int GetNewWidth(BitDepth bit, int height)
        {
            var limits = GetCanvasLimits(bit);

            // An out-of-range height yields 0 rather than a clamped width, so callers must treat 0
            // as "no valid width".
            if (height >= limits.MinHeight &&
                height <= limits.MaxHeight)
                return Math.Min(limits.MaxArea/height, limits.MaxWidth);

            return 0;
        }

        public int GetNewHeight(BitDepth bit, int width)
        {
            var limits = GetCanvasLimits(bit);

            if (width >= limits.MinWidth &&
                width <= limits.MaxWidth)
                return Math.Min(limits.MaxArea/width, limits.MaxHeight);

            return 0;
        }

        public int GetSteppedWidth(BitDepth bit, int width)
        {
            var preservedHSize = Constants.CanvasPreservedHSize;
            // The preserved border is added before rounding, so the rounded result includes the
            // border, not just the user width.
            width += preservedHSize;

            // Rounds up to the next multiple: with a divisor of 8, a total of 1283 has remainder 3
            // and becomes 1288, while 1288 stays unchanged.
            var mod = width%Constants.CanvasWidthDivisibleBy;
            if (mod > 0)
                width += Constants.CanvasWidthDivisibleBy - mod;

            var maxWidth = Constants.CanvasMaxWidth;
            maxWidth += preservedHSize;

            // The cap is also widened by the border, so a result never exceeds the maximum canvas
            // width plus the preserved width.
            return Math.Min(width, maxWidth);
        }

        public int GetSteppedHeight(BitDepth bit, int height)
        {
            var preservedVSize = Constants.CanvasPreservedVSize;
            height += preservedVSize;
            var maxHeight = Constants.CanvasMaxHeight;
            maxHeight += preservedVSize;

            // Unlike the width, the height gets the border added and is capped without any
            // rounding.
            return Math.Min(height, maxHeight);
        }

        public int GetNextStep(int previousValue, int newValue, int stepSize)
        {
            var v = newValue;

            // Snaps in the direction of movement: with step 4 and previous 100, a new value of 103
            // becomes 104 and 97 becomes 96; a non-multiple equal to the previous value is
            // returned as is.
            if (v%stepSize != 0)
                if (v > previousValue)
                    v += stepSize - (v%stepSize);
                else
                if (v < previousValue)
                    v -= (v%stepSize);

            return v;
        }

        public (int MinWidth, int MinHeight, int MaxWidth, int MaxHeight, int MaxArea) GetCanvasLimits(BitDepth bit)
        {
            var minWidth = Constants.CanvasMinWidth;
            var minHeight = Constants.CanvasMinHeight;
            var maxWidth = Constants.CanvasMaxWidth;
            var maxHeight = Constants.CanvasMaxHeight;
            var maxPixels = Constants.CanvasMaxPixels;

            return (minWidth, minHeight, maxWidth, maxHeight, maxPixels);
        }

        public int GetStereoscopicPixelSpaceOffset(RectangleI r)
        {
            var right = r.Right;

            // Rounds the right edge up to the next multiple and returns the width from X to that
            // edge; with a divisor of 16, X=0 and Right=1000 give 1008.
            var mod = right%Constants.PixelSpaceLeftDivisibleBy;
            if (mod != 0)
                right += Constants.PixelSpaceLeftDivisibleBy - mod;

            return right - r.X;

        }
    }
}

/*
 * Stateless extension methods on the data enums. They classify output modes (multiviewer,
 * stereoscopic, passive stereo) and rotations (portrait), turn frame-rate members into numbers,
 * pick connector defaults for EDID, color space and chroma sampling, and map test patterns between
 * categories and types in both directions. No state is shared, so the methods can be called in any
 * order.
 */
using System;
using System.Collections.Generic;

namespace FENVAVEL.Data
{
    public static class CommonExtensions
    {
        public static bool IsMultiviewer(this OutputMode mode)
        {
            // OpMon counts as a multiviewer mode here, so callers get the same answer for either
            // member.
            return mode == OutputMode.Multiviewer || mode == OutputMode.OpMon;
        }

        public static float ToSingle(this FrameRate frameRate)
        {
            // For a fractional member whose integer value is n, the result is (n + 1) * 1000 /
            // 1001, rounded to two decimals. For example, n = 59 gives 60000 / 1001.0 = 59.94. The
            // multiplication is done in int and the division in double, so no fraction is lost
            // before rounding. A non-fractional member returns its integer value unchanged.
            if (IsFractional(frameRate))
                return (float)Math.Round(((int)frameRate + 1) * 1000 / 1001.0, 2);
            else
                return (int)frameRate;
        }

        public static int Round(this FrameRate frameRate)
        {
            // Uses the same n + 1 as the numerator in ToSingle, so a fractional rate with n = 59
            // rounds to 60, while a whole rate returns n as is.
            return IsFractional(frameRate) ? (int)frameRate + 1 : (int)frameRate;
        }

        public static bool IsFractional(this FrameRate frameRate)
        {
            // Only these five members are treated as fractional; any other member, including one
            // added to the enum later, falls to false.
            switch (frameRate)
            {
                case FrameRate.FR_23_98:
                case FrameRate.FR_29_97:
                case FrameRate.FR_47_95:
                case FrameRate.FR_59_94:
                case FrameRate.FR_119_88:
                    return true;
                default:
                    return false;
            }
        }

        public static bool CanFrameLock(this FrameRate frameRate, FrameRate viRate)
        {
            // Plain equality test, so swapping the two arguments gives the same result.
            return viRate == frameRate;
        }

        public static bool SupportsEdid(this ConnectorType connecter)
        {
            // DVI and HDMI return true; every other connector skips the switch and reaches the
            // final false.
            switch (connecter)
            {
                case ConnectorType.DVI:
                case ConnectorType.HDMI:
                    return true;
            }

            return false;
        }

        public static ColorSpace GetDefaultColorSpace(this ConnectorType connecter, int resolutionHeight)
        {
            // Nested conditional: SDI with a height of 2160 or more gives BT2020, and SDI below
            // that gives BT709 (for example, a height of 1080). Any other connector gives RGB
            // whatever the height.
            return connecter == ConnectorType.SDI ? resolutionHeight >= 2160 ? ColorSpace.BT2020 : ColorSpace.BT709 : ColorSpace.RGB;
        }

        public static ChromaSampling GetDefaultChromaSampling(this ConnectorType connecter)
        {
            // SDI defaults to 4:2:2 sampling, and every other connector defaults to 4:4:4.
            return connecter == ConnectorType.SDI ? ChromaSampling.YCbCr422 : ChromaSampling.YCbCr444;
        }

        public static bool IsStereoscopic(this OutputMode mode)
        {
            // Both passive eyes count as stereoscopic, along with active stereo and the client's
            // stereo modes (its eyes, plain or inverted, linked eyes, and both eyes on one output).
            return mode == OutputMode.ActiveStereo || mode == OutputMode.PassiveLeft || mode == OutputMode.PassiveRight
                || mode is OutputMode.StereoLeftEye or OutputMode.StereoLeftEyeInverted or OutputMode.StereoRightEye
                    or OutputMode.StereoRightEyeInverted or OutputMode.StereoEyesLinked or OutputMode.Stereo
                    or OutputMode.StereoHorizontal or OutputMode.StereoVertical;
        }
        /// <summary>
        /// Narrower than IsStereoscopic: both passive eyes also return true there, but active
        /// stereo and the other stereo modes are excluded here.
        /// </summary>
        public static bool IsPassiveStereo(this OutputMode mode)
        {
            return mode == OutputMode.PassiveLeft || mode == OutputMode.PassiveRight;
        }
        public static bool IsPortrait(this RotationMode rotation)
        {
            // Only the 90 and 270 rotations swap the width and height, so only those two count as
            // portrait.
            return rotation == RotationMode.Rotate90 || rotation == RotationMode.Rotate270;
        }
        /// <summary>
        /// This function take a test pattern category as input and return every test pattern types that are associated with it; see remarks for details.
        /// </summary>
        /// <remarks>
        /// Sometimes we want to ask the hardware to display a pattern randomly between a certain category to make sure that the comparison of two different screen is not influenced by some kind of circuit effect.
        /// </remarks>
        /// <param name="category"></param>
        /// <returns></returns>
        public static IEnumerable<TestPatternType> GetTypes(this TestPatternCategory category)
        {
            // A new list is built on each call, so callers may change it freely; a category with
            // no case here yields an empty list, not null.
            List<TestPatternType> types = new List<TestPatternType>();

            // The types listed per category are the pool that a random pattern within one category
            // can be picked from.
            switch (category)
            {
                case TestPatternCategory.ColorBars:
                    types.Add(TestPatternType.ColorBarsGrayscaleLower);
                    types.Add(TestPatternType.ColorBarsHorizontal);
                    types.Add(TestPatternType.ColorBarsPlugeLower);
                    types.Add(TestPatternType.ColorBarsSMPTE);
                    break;
                case TestPatternCategory.ColorField:
                    types.Add(TestPatternType.SingleColor);
                    types.Add(TestPatternType.ColorRamps8Bit);
                    types.Add(TestPatternType.RGBCheckerboard8Bit);
                    break;
                case TestPatternCategory.Gray:
                    types.Add(TestPatternType.GammaOnOff50);
                    types.Add(TestPatternType.GrayTB16);
                    types.Add(TestPatternType.GrayBT16);
                    types.Add(TestPatternType.GrayTB32);
                    types.Add(TestPatternType.GrayBT32);
                    types.Add(TestPatternType.GraySplit16);
                    types.Add(TestPatternType.GraySplit32);
                    break;
                case TestPatternCategory.Grid:
                    types.Add(TestPatternType.Grid32);
                    types.Add(TestPatternType.Grid64);
                    types.Add(TestPatternType.Grid128);
                    break;
                case TestPatternCategory.Grill:
                    types.Add(TestPatternType.GrillHorizontal);
                    types.Add(TestPatternType.GrillVertical);
                    break;
                case TestPatternCategory.Sweep:
                    types.Add(TestPatternType.SweepLR);
                    types.Add(TestPatternType.SweepRL);
                    types.Add(TestPatternType.SweepTB);
                    types.Add(TestPatternType.SweepBT);
                    break;
                // This is the only category with a single type, so a random choice within it
                // always gives Stereoscopic.
                case TestPatternCategory.Stereoscopic:
                    types.Add(TestPatternType.Stereoscopic);
                    break;
            }

            return types;
        }
        /// <summary>
        /// Return the test pattern category associated with a given test pattern type.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static TestPatternCategory? GetCategory(this TestPatternType type)
        {
            // Starts as null, so any type without a case below, including
            // TestPatternType.Stereoscopic, returns null, and callers must handle that.
            TestPatternCategory? category = null;

            // Each case group here mirrors one list in GetTypes, so a new pattern type should be
            // added to both switches to keep the two mappings in step.
            switch (type)
            {
                case TestPatternType.ColorBarsGrayscaleLower:
                case TestPatternType.ColorBarsHorizontal:
                case TestPatternType.ColorBarsPlugeLower:
                case TestPatternType.ColorBarsSMPTE:
                    category = TestPatternCategory.ColorBars;
                    break;
                case TestPatternType.SingleColor:
                case TestPatternType.ColorRamps8Bit:
                case TestPatternType.RGBCheckerboard8Bit:
                    category = TestPatternCategory.ColorField;
                    break;
                case TestPatternType.Grid32:
                case TestPatternType.Grid64:
                case TestPatternType.Grid128:
                    category = TestPatternCategory.Grid;
                    break;
                case TestPatternType.GammaOnOff50:
                case TestPatternType.GrayTB16:
                case TestPatternType.GrayBT16:
                case TestPatternType.GrayTB32:
                case TestPatternType.GrayBT32:
                case TestPatternType.GraySplit16:
                case TestPatternType.GraySplit32:
                    category = TestPatternCategory.Gray;
                    break;
                case TestPatternType.GrillHorizontal:
                case TestPatternType.GrillVertical:
                    category = TestPatternCategory.Grill;
                    break;
                case TestPatternType.SweepLR:
                case TestPatternType.SweepRL:
                case TestPatternType.SweepTB:
                case TestPatternType.SweepBT:
                    category = TestPatternCategory.Sweep;
                    break;
            }
            return category;
        }
    }
}

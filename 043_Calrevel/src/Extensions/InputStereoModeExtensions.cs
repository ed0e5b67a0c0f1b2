using System;
using FENVAVEL.Data;

namespace Calrevel.Extensions
{
    /// <summary>
    /// Which stereo modes drive the first (primary) layer of a stereo pair and which the second
    /// (alternate) layer. Left-eye modes, and the SDI modes that carry the right eye on a second
    /// link, are primary; right-eye modes are alternate.
    /// </summary>
    public static class InputStereoModeExtensions
    {
        public static bool IsStereoPrimary(this InputStereoMode mode)
        {
            string name = mode.ToString();
            return name.EndsWith("Left", StringComparison.Ordinal) || name == "SplitSdiRightEye" || name == "SdiTwoSampleInterleavedRightEye";
        }

        public static bool IsStereoAlternate(this InputStereoMode mode)
        {
            string name = mode.ToString();
            return name.EndsWith("Right", StringComparison.Ordinal) || name == "SdiDualStreamRightEye";
        }

        /// <summary>
        /// The mode of the other eye's layer: Left becomes Right, the second-link SDI modes become
        /// SdiDualStreamRightEye; any other mode stays as it is.
        /// </summary>
        public static InputStereoMode GetStereoAlternateEye(this InputStereoMode mode)
        {
            string name = mode.ToString();
            string alt = name.EndsWith("Left", StringComparison.Ordinal) ? name[..^4] + "Right"
                : name is "SplitSdiRightEye" or "SdiTwoSampleInterleavedRightEye" ? "SdiDualStreamRightEye" : name;
            return Enum.TryParse(alt, out InputStereoMode result) ? result : mode;
        }
    }
}

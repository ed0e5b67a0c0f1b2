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
        public static bool IsStereoPrimary(this InputStereoMode mode) =>
            mode is InputStereoMode.ActiveLeft or InputStereoMode.PassiveLeft or InputStereoMode.SplitSdiRightEye or InputStereoMode.SdiTwoSampleInterleavedRightEye;

        public static bool IsStereoAlternate(this InputStereoMode mode) =>
            mode is InputStereoMode.ActiveRight or InputStereoMode.PassiveRight or InputStereoMode.SdiDualStreamRightEye;

        /// <summary>
        /// The mode of the other eye's layer: Left becomes Right, the second-link SDI modes become
        /// SdiDualStreamRightEye; any other mode stays as it is.
        /// </summary>
        public static InputStereoMode GetStereoAlternateEye(this InputStereoMode mode) => mode switch
        {
            InputStereoMode.ActiveLeft => InputStereoMode.ActiveRight,
            InputStereoMode.PassiveLeft => InputStereoMode.PassiveRight,
            InputStereoMode.SplitSdiRightEye or InputStereoMode.SdiTwoSampleInterleavedRightEye => InputStereoMode.SdiDualStreamRightEye,
            _ => mode,
        };
    }
}

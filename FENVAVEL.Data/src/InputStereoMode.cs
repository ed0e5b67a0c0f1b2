/*
 * Stereo input modes; Off is 0 and the default, followed by the active, passive, stacked and SDI
 * right-eye variants.
 */
namespace FENVAVEL.Data
{
    public enum InputStereoMode
    {
        Off,
        ActiveLeft,
        ActiveRight,
        PassiveLeft,
        PassiveRight,
        Stacked,
        SplitSdiRightEye,
        SdiTwoSampleInterleavedRightEye,
        SdiDualStreamRightEye,
    }
}

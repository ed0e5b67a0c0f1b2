/*
 * The first eye and the stereo mode, each defaulting to its first member.
 */
namespace FENVAVEL.Data
{
    public enum StereoFirstEye
    {
        Left,
        Right,
    }

    public enum StereoMode
    {
        Off,
        Active,
        Passive,
        UseDefaultOutput
    }
}

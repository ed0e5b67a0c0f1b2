/*
 * Names the modes an output can be set to, as a plain int enum numbered by listing order, with
 * Description attributes giving display text for six members.
 */
using System.ComponentModel;

namespace FENVAVEL.Data
{
    /// <summary>
    /// The values follow listing order, so ActiveStereo is 10. Add new modes only at the end.
    /// </summary>
    public enum OutputMode
    {
        /// <summary>
        /// Normal is 0, so an unset OutputMode field reads as Normal.
        /// </summary>
        Normal,
        Multiviewer,
        Scaled,
        Aux,
        UnscaledAux,
        [Description("OpMon")]
        OpMon,
        [Description("SourceMon")]
        SourceMon,
        Tiled,
        [Description("Passive Left")]
        PassiveLeft,
        [Description("Passive Right")]
        PassiveRight,
        [Description("Active Stereo")]
        ActiveStereo,
        Sdr,
        Inactive,
        [Description("VESA Ultra Black")]
        VesaUltraBlack,
        Quad,
        Dual3G,
        Single3G,
        StereoLeftEye,
        StereoLeftEyeInverted,
        StereoRightEye,
        StereoRightEyeInverted,
        StereoEyesLinked,
        Bonded,
        Dual,
        Overlay,
        OverlayStaggered,
        DualStaggered,
        ScaledSource,
        Stereo,
        StereoHorizontal,
        StereoVertical,
        Rotate,
        /// <summary>
        /// EdgeBlend is 32 here but 1L &lt;&lt; 29 in OutputCapability, so casting between the two
        /// enums does not match names.
        /// </summary>
        EdgeBlend,
        Cloning,
        Blank,
        Prop,
        Still
    }
}

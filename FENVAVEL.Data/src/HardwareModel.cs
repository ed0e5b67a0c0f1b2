/*
 * Numbers hardware models as a ushort, so values run from 0 to 65535; Description labels give the
 * names of the first group.
 */
using System.ComponentModel;

namespace FENVAVEL.Data
{
    public enum HardwareModel : ushort
    {
        Unknown,
        [Description("E4K-EVLEDEX-HDMI-4x4")]
        E4K_EVLEDEX_HDMI_4x4 = 1,
        [Description("E4K-EVLEDEX-SDI-8x0")]
        E4K_EVLEDEX_SDI_8x0,
        [Description("E4K-EVLEDEX-DP-4x4")]
        E4K_EVLEDEX_DP_4x4,
        [Description("E4K-EVLEDEX-SDI-16x0")]
        E4K_EVLEDEX_SDI_16x0,
        [Description("E4K-EVLEDEX-SDI-4x4")]
        E4K_EVLEDEX_SDI_4x4,
        [Description("E4K-EVLEDEX-SDI-0x8")]
        E4K_EVLEDEX_SDI_0x8,
        [Description("E4K-EVLEDEX-SFP-4x4")]
        E4K_EVLEDEX_SFP_4x4,
        // Models named by the discovery tables of FENVAVEL.Echo.Discovery.
        Tablet = 0x100,
        /// <summary>
        /// The groups start at 0x100, 0x200, 0x300 and 0x400, and members with no value count on
        /// from their group's start, so Handheld is 0x101 and FixedStation is 0x105.
        /// </summary>
        Handheld,
        VehicleGateway,
        HandheldPlus,
        CompactTablet,
        FixedStation,
        A1FR_DISPLAY = 0x200,
        A2FR_INPUT,
        A3FR_DISPLAY,
        A1FR_OSDMIX,
        A1FR_BACKPLANE,
        A1FR_TILED,
        Threaded_USB = 0x300,
        USB_Controller,
        PortableBIJOU,
        PowderBIJOU,
        PortableRaman,
        IR_Microscope,
        // Models named by the Echo server's LED control (FENVAVEL.Echo.Compositor).
        HDMI = 0x400,
        SDI4x4,
        SDI4x4v2,
        SDI2x2,
        FOS,
        /// <summary>
        /// none is 0x405 and is a different value from Unknown, which is 0.
        /// </summary>
        none,
    }
}

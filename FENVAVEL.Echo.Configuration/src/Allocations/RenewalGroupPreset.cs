/*
 * Renewal grouping presets; Balanced, valued zero, is the enum's default.
 */
using FENVAVEL.Drawing;

namespace FENVAVEL.Echo.Configuration.Allocations
{
    public enum RenewalGroupPreset
    {
        Balanced,
        MaximizeBandwidth,
        MaximizeLayerAvailability,
        MaximizePixelSize,
        Simplicity,
    }
}

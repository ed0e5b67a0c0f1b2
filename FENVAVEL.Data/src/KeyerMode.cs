/*
 * Keyer modes with Description text fit for display; Off is 0 and so the default.
 */
using System.ComponentModel;

namespace FENVAVEL.Data
{
    public enum KeyerMode
    {
        [Description("Disabled all keyer modes")]
        Off,
        [Description("Creates a luminance key, based on the level of black in the source content")]
        Luma,
        [Description("Creates a color key, removing portions of the source content based on a user defined color")]
        Color,
        /// <summary>
        /// Cut and Fill are the two channels of one linear key, as their descriptions state.
        /// </summary>
        [Description("Provides the cut channel for a linear key")]
        Cut,
        [Description("Provides the fill channel for a linear key")]
        Fill
    }
}

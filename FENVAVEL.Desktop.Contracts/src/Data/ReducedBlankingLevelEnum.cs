/*
 * Selects a reduced blanking level. Each value carries a Description attribute that holds its
 * display text.
 */
using System.ComponentModel;

namespace FENVAVEL.Desktop.Contracts.Data
{
    public enum ReducedBlankingLevelEnum {
        [Description("Off")]
        Off = 0,
        [Description("Reduced Blanking (Level 1)")]
        BlankingLevelStandard1 = 1,
        [Description("Additional Reduced Blanking (Level 2)")]
        BlankingLevelStandard2 = 2
    }
}

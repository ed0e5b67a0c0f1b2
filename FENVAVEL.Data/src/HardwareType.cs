using System.ComponentModel;

namespace FENVAVEL.Data
{
    /// <summary>
    /// Unknown is 0 and Virtual is 1. Echo_EVLEDEX is fixed at 5.
    /// </summary>
    public enum HardwareType
    {
        Unknown,      
        Virtual,
        [Description("Echo-EVLEDEX")]
        Echo_EVLEDEX = 5,
    }
}

using FENVAVEL.Drawing;
using System;

namespace FENVAVEL.Echo.Configuration
{
    [Flags]
    public enum ResourceKind
    {
        /// <summary>
        /// PixelSpace is zero, so it is also the default value.
        /// </summary>
        PixelSpace  = 0,
        Tiles       = 1,
        Inputs      = 2,
        Outputs     = 3,
        Multi       = 4,  // Area reserved for Multiviewer.
        OpMon       = 5,  // Area reserved for Operator Monitor.
        Canvas      = 6,
    }
}

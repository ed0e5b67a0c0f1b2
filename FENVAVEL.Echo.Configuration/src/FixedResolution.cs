/*
 * Resolution flags; UNK is zero, HD and UHD may combine.
 */
using System;

namespace FENVAVEL.Echo.Configuration
{
    [Flags]
    public enum FixedResolution
    {
        UNK = 0,

        HD = 1,

        UHD = 2,
    }
}

/*
 * Bit flags for four channels that can be combined with bitwise OR; All sets all four bits.
 */
using System;

namespace FENVAVEL.Echo.Common
{
    [Flags]
    public enum Channels : byte
    {
        None = 0,
        A = 0x01, //01
        B = 0x02, //10
        C = 0x04, //100
        D = 0x08, //1000
        All = 15, // 1111
    }
}

using System;

namespace FENVAVEL.Echo.Configuration
{
    [Flags]
    public enum ChannelCapFlags : UInt16
    {
        /// <summary>
        /// The low four bits (0b1111, value 15) are input functions and the next four (0b11110000,
        /// value 240) are output functions. The top bit of the nine-bit layout is unused.
        /// </summary>
        None            = 0b000000000,
        In_Background   = 0b000000001,   // I
        In_Scaler8K     = 0b000000010,   // I
        In_ScalerFull   = 0b000000100,   // I
        In_MixEffect    = 0b000001000,   // I
        Out_Canvas      = 0b000010000,   // O - analgous to a video/audio switcher's output bus.
        Out_Aux         = 0b000100000,   // O
        Out_Multiviewer = 0b001000000,   // O
        Out_OpMonitor   = 0b010000000,   // O

        /// <summary>
        /// Combined masks reuse those bits. For example In_Scaler8K (2) | In_ScalerFull (4) gives
        /// 6.
        /// </summary>
        IsLayerChannel              = 0b000000110,   // ? In_Scaler8K and In_ScalerFull.

        IsFullOutputCapabilityMask  = 0b011110000,   // ? all four output functions.

        /// <summary>
        /// Out_Canvas | Out_Aux | Out_Multiviewer gives 16+32+64 = 112.
        /// </summary>
        IsStdPlusMultiOutputMask    = 0b001110000,   // ? Out_Canvas, Out_Aux, and Out_Multi.
        IsBasicOutputMask           = 0b000110000,   // ? Out_Canvas and Out_Aux.

        IsFullInputCapabilityMask   = 0b000001111,   // ? all four input functions.
        /// <summary>
        /// This mask omits In_ScalerFull: 1+2+8 gives 11.
        /// </summary>
        IsLimitedInputMask          = 0b000001011    // ? background + Scaler8K + MixEffect.
    }
}

/*
 * Lets the SystemDataFlags enum be sized, written and read by handing each call to the ushort
 * helpers of another namespace. Each method casts the value to ushort on the way in, and Parse
 * casts the result back to the enum. Nothing is stored, so the methods can be called in any order.
 */
namespace FlatSharp.Compiler.Generated.N43B8EE3F764CE46922572D4E91816A76507B04BA7768A0BD733507E642E8C1E8
{
    using System;
    using System.Buffers;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using FlatSharp;
    using FlatSharp.Attributes;
    using FlatSharp.Internal;

    internal static class Helpers
    {
        /// <summary>
        /// Sizes the value exactly as its two-byte ushort form would be sized.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(FENVAVEL.Echo.DataModels.SystemDataFlags value)
        {
            return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.GetMaxSize((ushort)value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, FENVAVEL.Echo.DataModels.SystemDataFlags value, int offset)
            where TSpanWriter : ISpanWriter
        {
            // Checks that the enum is two bytes wide, so the ushort cast below keeps every bit.
            FlatSharpInternal.AssertSizeOf<FENVAVEL.Echo.DataModels.SystemDataFlags>(2);

            FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, (ushort)value, offset);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static FENVAVEL.Echo.DataModels.SystemDataFlags Parse<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth)
            where TInputBuffer : IInputBuffer
        {
            // The cast back does not check the bits against the enum's named members, so a parsed
            // value may hold combinations the enum never names.
            FlatSharpInternal.AssertSizeOf<FENVAVEL.Echo.DataModels.SystemDataFlags>(2);

            return (FENVAVEL.Echo.DataModels.SystemDataFlags)FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
        }
    }
}

/*
 * Connects the EdgeOutFlags enum to the ushort serialization helpers of another namespace. Every
 * method casts the value to ushort and calls the matching helper, and Parse casts the result back.
 * Calls share no state.
 */
namespace FlatSharp.Compiler.Generated.NA06F37D28BDDABB84B5DAC29D51B83E51333182D6B8047D7A3A073CBF57D7CB5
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
        /// Returns the ushort helper's bound for these bits, so the enum and ushort forms are
        /// always sized alike.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(FENVAVEL.Echo.DataModels.EdgeOutFlags value)
        {
            return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.GetMaxSize((ushort)value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, FENVAVEL.Echo.DataModels.EdgeOutFlags value, int offset)
            where TSpanWriter : ISpanWriter
        {
            // Guards the ushort cast below: the enum must be exactly two bytes.
            FlatSharpInternal.AssertSizeOf<FENVAVEL.Echo.DataModels.EdgeOutFlags>(2);

            FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, (ushort)value, offset);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static FENVAVEL.Echo.DataModels.EdgeOutFlags Parse<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth)
            where TInputBuffer : IInputBuffer
        {
            // The same two-byte check is made on the read side, so the ushort returned below maps
            // one to one onto the enum's bits.
            FlatSharpInternal.AssertSizeOf<FENVAVEL.Echo.DataModels.EdgeOutFlags>(2);

            return (FENVAVEL.Echo.DataModels.EdgeOutFlags)FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
        }
    }
}

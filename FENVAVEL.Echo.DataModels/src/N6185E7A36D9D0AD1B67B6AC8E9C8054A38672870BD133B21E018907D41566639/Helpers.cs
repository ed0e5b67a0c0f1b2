/*
 * Sizes, serializes and parses EdgeInFlags values by treating each one as its ushort bits and
 * passing the call to the ushort helpers of another namespace. The class holds no state.
 */
namespace FlatSharp.Compiler.Generated.N6185E7A36D9D0AD1B67B6AC8E9C8054A38672870BD133B21E018907D41566639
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
        /// The enum's size bound is taken from the ushort helper, given the same bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(FENVAVEL.Echo.DataModels.EdgeInFlags value)
        {
            return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.GetMaxSize((ushort)value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, FENVAVEL.Echo.DataModels.EdgeInFlags value, int offset)
            where TSpanWriter : ISpanWriter
        {
            // The size check comes first: the enum must be two bytes so that casting it to ushort
            // loses nothing before the writer stores it at offset.
            FlatSharpInternal.AssertSizeOf<FENVAVEL.Echo.DataModels.EdgeInFlags>(2);

            FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, (ushort)value, offset);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static FENVAVEL.Echo.DataModels.EdgeInFlags Parse<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth)
            where TInputBuffer : IInputBuffer
        {
            // Parse reads a ushort at offset, passing buffer and remainingDepth through unchanged,
            // then casts it to EdgeInFlags without checking which flags are defined.
            FlatSharpInternal.AssertSizeOf<FENVAVEL.Echo.DataModels.EdgeInFlags>(2);

            return (FENVAVEL.Echo.DataModels.EdgeInFlags)FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
        }
    }
}

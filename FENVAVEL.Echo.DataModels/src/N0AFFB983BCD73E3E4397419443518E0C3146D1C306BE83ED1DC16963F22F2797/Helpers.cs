/*
 * Writes a ushort field at a given offset and reads it back from the same offset, and gives the
 * serializer a size bound that does not depend on the value.
 */
#pragma warning disable SA1649 // File name '' doesn't match first type name
namespace FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using global::FlatSharp;
    using global::FlatSharp.Internal;

    internal static class Helpers
    {
        /// <summary>
        /// Returns 3 for every value, so the bound can be counted without looking at the data.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(ushort value) => 3;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, ushort value, int offset) where TSpanWriter : ISpanWriter
        {
            // Writes exactly at offset, and the caller picks that position, so Parse must be given
            // the same offset to get the value back.
            spanWriter.WriteUShort(span, value, offset);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static ushort Parse<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return buffer.ReadUShort(offset);
        }
    }
}

/*
 * Stores a bool field as a single byte and reads it back, giving the serializer a size bound of
 * one byte.
 */
#pragma warning disable SA1649 // File name '' doesn't match first type name
namespace FlatSharp.Compiler.Generated.N1B56312394AAA84E32CA7EDCB7D07A5B2E64E1AF0FB7AF7AC68C941AE6659E72
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using global::FlatSharp;
    using global::FlatSharp.Internal;

    internal static class Helpers
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(bool value) => 1;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, bool value, int offset) where TSpanWriter : ISpanWriter
        {
            // True is written as 1 and false as 0.
            spanWriter.WriteByte(span, value ? (byte)1 : (byte)0, offset);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static bool Parse<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            // Any nonzero byte reads as true, so a stored 2 or 255 also gives true; only 0 gives
            // false.
            return buffer.ReadByte(offset) != 0;
        }
    }
}

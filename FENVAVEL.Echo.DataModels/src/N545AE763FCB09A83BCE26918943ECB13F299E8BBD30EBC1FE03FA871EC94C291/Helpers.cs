/*
 * Reads and writes one uint value through the FlatSharp input buffer and span writer, and gives a
 * fixed size budget for it.
 */
#pragma warning disable SA1649 // File name '' doesn't match first type name
namespace FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291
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
        /// The returned budget is the same constant whatever value is passed, because the argument
        /// is never read.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(uint value) => 7;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, uint value, int offset) where TSpanWriter : ISpanWriter
        {
            spanWriter.WriteUInt(span, value, offset);
        }

        /// <summary>
        /// remainingDepth is accepted but not used, since reading a scalar opens no nested object.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static uint Parse<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return buffer.ReadUInt(offset);
        }
    }
}

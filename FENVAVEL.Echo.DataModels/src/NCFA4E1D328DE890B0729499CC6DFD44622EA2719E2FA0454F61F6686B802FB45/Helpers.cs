/*
 * Static helpers that size, write and read a single float through FlatSharp's span-writer and
 * input-buffer types, each delegating in one inlined line.
 */
using FlatSharp;
using FlatSharp.Attributes;
using System;
using System.Runtime.CompilerServices;

#nullable enable

#pragma warning disable CS1591

namespace FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45
{
    internal static class Helpers
    {
        /// <summary>
        /// The size bound is the constant 7 for any float, so the value passed in never affects it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(float value) => 7;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, float value, int offset) where TSpanWriter : ISpanWriter => spanWriter.WriteFloat(span, value, offset);

        /// <summary>
        /// Reads the float directly at offset; the depth budget is not consulted for this scalar.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static float Parse<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer => buffer.ReadFloat(offset);
    }
}

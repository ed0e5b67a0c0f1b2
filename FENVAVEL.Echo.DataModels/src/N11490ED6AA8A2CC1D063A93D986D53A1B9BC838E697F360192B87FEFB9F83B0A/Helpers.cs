using System;
using System.Runtime.CompilerServices;

using FENVAVEL.Echo.DataModels;

using FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B;
using FlatSharp.Internal;

namespace FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A
{
    /// <summary>
    /// Serialization helpers for BitDepth. The value is stored as its one-byte enum code, not as a
    /// bit count.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// Gets the maximum number of bytes needed to serialize the enum value.
        /// </summary>
        /// <param name="value">The enum value.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(BitDepth value) => NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.GetMaxSize((byte)value);

        /// <summary>
        /// Optimized method for serializing the enum as a byte.
        /// </summary>
        /// <typeparam name="TSpanWriter">Type of spanWriter.</typeparam>
        /// <param name="spanWriter">Writer to use.</param>
        /// <param name="span">The span to write the data into.</param>
        /// <param name="value">The BitDepth to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, BitDepth value, int offset) where TSpanWriter : ISpanWriter
        {
            // Guards the byte cast below from truncating a BitDepth whose underlying type has been
            // widened.
            FlatSharpInternal.AssertSizeOf<BitDepth>(sizeof(byte));
            // Writes the enum code only, so the number of bits each code stands for is defined by
            // the enum, not the message.
            NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, (byte)value, offset);
        }

        /// <summary>
        /// Optimized method for parsing BitDepth from a byte.
        /// </summary>
        /// <typeparam name="TInputBuffer">The type of the buffer.</typeparam>
        /// <param name="buffer">The buffer to parse from.</param>
        /// <param name="offset">The offset in the buffer to read from.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static BitDepth Parse<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            // Read-side size check matching the write side.
            FlatSharpInternal.AssertSizeOf<BitDepth>(sizeof(byte));
            // The byte is cast unchecked; codes with no named member are returned as BitDepth
            // values.
            return (BitDepth)NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
        }
    }
}

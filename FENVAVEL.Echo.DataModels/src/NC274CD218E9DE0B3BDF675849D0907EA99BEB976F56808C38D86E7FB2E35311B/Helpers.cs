using System;
using System.Runtime.CompilerServices;

namespace FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B
{
    /// <summary>
    /// Shared byte codec behind every enum helper here. Changing it changes the wire format of all
    /// of those enums at once.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// Gets the maximum number of bytes needed to serialize the value.
        /// This type is shared between multiple enum types.
        /// </summary>
        /// <param name="value">The enum value.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(byte value) => 1;

        /// <summary>
        /// Optimized method for serializing the enum as a byte.
        /// </summary>
        /// <typeparam name="TSpanWriter">Type of spanWriter.</typeparam>
        /// <param name="spanWriter">Writer to use.</param>
        /// <param name="span">The span to write the data into.</param>
        /// <param name="value">The byte to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, byte value, int offset) where TSpanWriter : ISpanWriter
        {
            // Writes exactly one byte at offset; the caller must already have reserved it, using
            // the fixed size of 1 from GetMaxSize.
            spanWriter.WriteByte(span, value, offset);
        }

        /// <summary>
        /// Optimized method for parsing byte from a byte.
        /// </summary>
        /// <typeparam name="TInputBuffer">The type of the buffer.</typeparam>
        /// <param name="buffer">The buffer to parse from.</param>
        /// <param name="offset">The offset in the buffer to read from.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static byte Parse<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            // remainingDepth is unused because a single byte has no nested content to limit.
            return buffer.ReadByte(offset);
        }
    }
}

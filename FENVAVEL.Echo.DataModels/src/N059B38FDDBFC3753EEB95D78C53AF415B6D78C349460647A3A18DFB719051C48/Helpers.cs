using System;
using System.Runtime.CompilerServices;

using FENVAVEL.Echo.DataModels;

using FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B;
using FlatSharp.Internal;

namespace FlatSharp.Compiler.Generated.N059B38FDDBFC3753EEB95D78C53AF415B6D78C349460647A3A18DFB719051C48
{
    /// <summary>
    /// Serialization helpers for PacketTime. The value is stored as a one-byte enum code via the
    /// shared byte helpers.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// Gets the maximum number of bytes needed to serialize the enum value.
        /// </summary>
        /// <param name="value">The enum value.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(PacketTime value) => NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.GetMaxSize((byte)value);

        /// <summary>
        /// Optimized method for serializing the enum as a byte.
        /// </summary>
        /// <typeparam name="TSpanWriter">Type of spanWriter.</typeparam>
        /// <param name="spanWriter">Writer to use.</param>
        /// <param name="span">The span to write the data into.</param>
        /// <param name="value">The PacketTime to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, PacketTime value, int offset) where TSpanWriter : ISpanWriter
        {
            // Protects the byte cast below from truncating a PacketTime whose underlying type has
            // been widened.
            FlatSharpInternal.AssertSizeOf<PacketTime>(sizeof(byte));
            // Writes the enum's code, not a duration, so the wire value depends only on the enum
            // member values.
            NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, (byte)value, offset);
        }

        /// <summary>
        /// Optimized method for parsing PacketTime from a byte.
        /// </summary>
        /// <typeparam name="TInputBuffer">The type of the buffer.</typeparam>
        /// <param name="buffer">The buffer to parse from.</param>
        /// <param name="offset">The offset in the buffer to read from.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static PacketTime Parse<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            // Same size check as on write, so reads and writes agree on one byte.
            FlatSharpInternal.AssertSizeOf<PacketTime>(sizeof(byte));
            // The raw byte is cast without validation; unnamed codes are returned as PacketTime
            // values.
            return (PacketTime)NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
        }
    }
}
